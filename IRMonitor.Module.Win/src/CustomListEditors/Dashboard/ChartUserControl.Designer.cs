namespace IRMonitor.Module.Win.CustomListEditors.Dashboard {
    partial class ChartUserControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraCharts.SimpleDiagram3D simpleDiagram3D1 = new DevExpress.XtraCharts.SimpleDiagram3D();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.Doughnut3DSeriesLabel doughnut3DSeriesLabel2 = new DevExpress.XtraCharts.Doughnut3DSeriesLabel();
            DevExpress.XtraCharts.PiePointOptions piePointOptions3 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.Doughnut3DSeriesView doughnut3DSeriesView2 = new DevExpress.XtraCharts.Doughnut3DSeriesView();
            DevExpress.XtraCharts.Doughnut3DSeriesLabel doughnut3DSeriesLabel3 = new DevExpress.XtraCharts.Doughnut3DSeriesLabel();
            DevExpress.XtraCharts.Doughnut3DSeriesView doughnut3DSeriesView3 = new DevExpress.XtraCharts.Doughnut3DSeriesView();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartUserControl));
            DevExpress.XtraCharts.XYDiagram3D xyDiagram3D1 = new DevExpress.XtraCharts.XYDiagram3D();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.Bar3DSeriesLabel bar3DSeriesLabel1 = new DevExpress.XtraCharts.Bar3DSeriesLabel();
            DevExpress.XtraCharts.PointOptions pointOptions1 = new DevExpress.XtraCharts.PointOptions();
            DevExpress.XtraCharts.SideBySideBar3DSeriesView sideBySideBar3DSeriesView1 = new DevExpress.XtraCharts.SideBySideBar3DSeriesView();
            DevExpress.XtraCharts.Bar3DSeriesLabel bar3DSeriesLabel2 = new DevExpress.XtraCharts.Bar3DSeriesLabel();
            DevExpress.XtraCharts.SideBySideBar3DSeriesView sideBySideBar3DSeriesView2 = new DevExpress.XtraCharts.SideBySideBar3DSeriesView();
            DevExpress.XtraCharts.SimpleDiagram3D simpleDiagram3D2 = new DevExpress.XtraCharts.SimpleDiagram3D();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.Pie3DSeriesLabel pie3DSeriesLabel1 = new DevExpress.XtraCharts.Pie3DSeriesLabel();
            DevExpress.XtraCharts.PiePointOptions piePointOptions4 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.PiePointOptions piePointOptions5 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.Pie3DSeriesView pie3DSeriesView1 = new DevExpress.XtraCharts.Pie3DSeriesView();
            DevExpress.XtraCharts.Pie3DSeriesLabel pie3DSeriesLabel2 = new DevExpress.XtraCharts.Pie3DSeriesLabel();
            DevExpress.XtraCharts.Pie3DSeriesView pie3DSeriesView2 = new DevExpress.XtraCharts.Pie3DSeriesView();
            DevExpress.XtraCharts.SimpleDiagram3D simpleDiagram3D3 = new DevExpress.XtraCharts.SimpleDiagram3D();
            DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.Pie3DSeriesLabel pie3DSeriesLabel3 = new DevExpress.XtraCharts.Pie3DSeriesLabel();
            DevExpress.XtraCharts.PiePointOptions piePointOptions6 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.PiePointOptions piePointOptions7 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.Pie3DSeriesView pie3DSeriesView3 = new DevExpress.XtraCharts.Pie3DSeriesView();
            DevExpress.XtraCharts.Pie3DSeriesLabel pie3DSeriesLabel4 = new DevExpress.XtraCharts.Pie3DSeriesLabel();
            DevExpress.XtraCharts.Pie3DSeriesView pie3DSeriesView4 = new DevExpress.XtraCharts.Pie3DSeriesView();
            DevExpress.XtraCharts.XYDiagram3D xyDiagram3D2 = new DevExpress.XtraCharts.XYDiagram3D();
            DevExpress.XtraCharts.Series series5 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.StackedBar3DSeriesLabel stackedBar3DSeriesLabel1 = new DevExpress.XtraCharts.StackedBar3DSeriesLabel();
            DevExpress.XtraCharts.PointOptions pointOptions2 = new DevExpress.XtraCharts.PointOptions();
            DevExpress.XtraCharts.PointOptions pointOptions3 = new DevExpress.XtraCharts.PointOptions();
            DevExpress.XtraCharts.SeriesPoint seriesPoint1 = new DevExpress.XtraCharts.SeriesPoint("A", 1D);
            DevExpress.XtraCharts.StackedBar3DSeriesView stackedBar3DSeriesView1 = new DevExpress.XtraCharts.StackedBar3DSeriesView();
            DevExpress.XtraCharts.StackedBar3DSeriesLabel stackedBar3DSeriesLabel2 = new DevExpress.XtraCharts.StackedBar3DSeriesLabel();
            DevExpress.XtraCharts.StackedBar3DSeriesView stackedBar3DSeriesView2 = new DevExpress.XtraCharts.StackedBar3DSeriesView();
            this.chartControl = new DevExpress.XtraCharts.ChartControl();
            this.tc = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlStats = new System.Windows.Forms.Panel();
            this.lblNoveRizeni5 = new DevExpress.XtraEditors.LabelControl();
            this.lblNoveRizeni4 = new DevExpress.XtraEditors.LabelControl();
            this.lblNoveRizeni3 = new DevExpress.XtraEditors.LabelControl();
            this.lblNoveRizeni2 = new DevExpress.XtraEditors.LabelControl();
            this.lblNoveRizeni1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.lblDatum = new DevExpress.XtraEditors.LabelControl();
            this.lblZmenenych = new DevExpress.XtraEditors.LabelControl();
            this.lblNovych = new DevExpress.XtraEditors.LabelControl();
            this.lblSpravce = new DevExpress.XtraEditors.LabelControl();
            this.lblVeritel = new DevExpress.XtraEditors.LabelControl();
            this.lblSubjekt = new DevExpress.XtraEditors.LabelControl();
            this.lblUdalost = new DevExpress.XtraEditors.LabelControl();
            this.lblRizeni = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lblCelkem = new DevExpress.XtraEditors.LabelControl();
            this.lblNezkontrolovanych = new DevExpress.XtraEditors.LabelControl();
            this.lblNovaUdalost = new DevExpress.XtraEditors.LabelControl();
            this.lblSeZaznamem = new DevExpress.XtraEditors.LabelControl();
            this.lblBezZaznamu = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tpPoctyRizeni = new DevExpress.XtraTab.XtraTabPage();
            this.ccPocetRizeni = new DevExpress.XtraCharts.ChartControl();
            this.tpVek = new DevExpress.XtraTab.XtraTabPage();
            this.ccVek = new DevExpress.XtraCharts.ChartControl();
            this.tpSoudy = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.ccSoudyCelkem = new DevExpress.XtraCharts.ChartControl();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.ccSoudy = new DevExpress.XtraCharts.ChartControl();
            this.tpNews = new DevExpress.XtraTab.XtraTabPage();
            this.wb = new System.Windows.Forms.WebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(simpleDiagram3D1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(doughnut3DSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(doughnut3DSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(doughnut3DSeriesLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(doughnut3DSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tc)).BeginInit();
            this.tc.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlStats.SuspendLayout();
            this.tpPoctyRizeni.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ccPocetRizeni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram3D1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bar3DSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBar3DSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bar3DSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBar3DSeriesView2)).BeginInit();
            this.tpVek.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ccVek)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(simpleDiagram3D2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView2)).BeginInit();
            this.tpSoudy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).BeginInit();
            this.xtraTabControl2.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ccSoudyCelkem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(simpleDiagram3D3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView4)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ccSoudy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram3D2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesView2)).BeginInit();
            this.tpNews.SuspendLayout();
            this.SuspendLayout();
            // 
            // chartControl
            // 
            this.chartControl.BorderOptions.Visible = false;
            simpleDiagram3D1.RotationAngleX = 120;
            simpleDiagram3D1.RotationOrder = DevExpress.XtraCharts.RotationOrder.XYZ;
            simpleDiagram3D1.RotationType = DevExpress.XtraCharts.RotationType.UseAngles;
            simpleDiagram3D1.RuntimeRotation = true;
            simpleDiagram3D1.RuntimeZooming = true;
            this.chartControl.Diagram = simpleDiagram3D1;
            this.chartControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl.Legend.Visible = false;
            this.chartControl.Location = new System.Drawing.Point(0, 0);
            this.chartControl.Name = "chartControl";
            this.chartControl.PaletteName = "Palette 1";
            this.chartControl.PaletteRepository.Add("Palette 1", new DevExpress.XtraCharts.Palette("Palette 1", DevExpress.XtraCharts.PaletteScaleMode.Repeat, new DevExpress.XtraCharts.PaletteEntry[] {
            new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(255))))), System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(255)))))),
            new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(255)))), ((int)(((byte)(179))))), System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(255)))), ((int)(((byte)(179)))))),
            new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(185))))), System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(185)))))),
            new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(168)))), ((int)(((byte)(168))))), System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(168)))), ((int)(((byte)(168)))))),
            }));
            doughnut3DSeriesLabel2.Antialiasing = true;
            doughnut3DSeriesLabel2.LineLength = 0;
            doughnut3DSeriesLabel2.LineVisible = true;
            piePointOptions3.PercentOptions.ValueAsPercent = false;
            doughnut3DSeriesLabel2.PointOptions = piePointOptions3;
            doughnut3DSeriesLabel2.Position = DevExpress.XtraCharts.PieSeriesLabelPosition.TwoColumns;
            doughnut3DSeriesLabel2.ResolveOverlappingMode = DevExpress.XtraCharts.ResolveOverlappingMode.Default;
            doughnut3DSeriesLabel2.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            series1.Label = doughnut3DSeriesLabel2;
            series1.Name = "Series 1";
            doughnut3DSeriesView2.Depth = 20;
            doughnut3DSeriesView2.HoleRadiusPercent = 45;
            series1.View = doughnut3DSeriesView2;
            this.chartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1};
            doughnut3DSeriesLabel3.LineVisible = true;
            this.chartControl.SeriesTemplate.Label = doughnut3DSeriesLabel3;
            this.chartControl.SeriesTemplate.View = doughnut3DSeriesView3;
            this.chartControl.Size = new System.Drawing.Size(682, 643);
            this.chartControl.TabIndex = 14;
            this.chartControl.CustomDrawSeriesPoint += new DevExpress.XtraCharts.CustomDrawSeriesPointEventHandler(this.chartControl_CustomDrawSeriesPoint);
            // 
            // tc
            // 
            this.tc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tc.Location = new System.Drawing.Point(5, 5);
            this.tc.Name = "tc";
            this.tc.SelectedTabPage = this.xtraTabPage1;
            this.tc.Size = new System.Drawing.Size(966, 674);
            this.tc.TabIndex = 15;
            this.tc.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.tpPoctyRizeni,
            this.tpVek,
            this.tpSoudy,
            this.tpNews});
            this.tc.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tc_SelectedPageChanged);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.chartControl);
            this.xtraTabPage1.Controls.Add(this.panel1);
            this.xtraTabPage1.Image = global::IRMonitor.Module.Win.Properties.Resources.Vlastnik;
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(960, 643);
            this.xtraTabPage1.Text = "Počty subjektů v jednotlivých stavech";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gainsboro;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(682, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.panel1.Size = new System.Drawing.Size(278, 643);
            this.panel1.TabIndex = 15;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.AutoScrollMinSize = new System.Drawing.Size(0, 750);
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.pnlStats);
            this.panel2.Controls.Add(this.lblCelkem);
            this.panel2.Controls.Add(this.lblNezkontrolovanych);
            this.panel2.Controls.Add(this.lblNovaUdalost);
            this.panel2.Controls.Add(this.lblSeZaznamem);
            this.panel2.Controls.Add(this.lblBezZaznamu);
            this.panel2.Controls.Add(this.labelControl1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(1, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(20, 50, 20, 0);
            this.panel2.Size = new System.Drawing.Size(277, 643);
            this.panel2.TabIndex = 0;
            // 
            // pnlStats
            // 
            this.pnlStats.Controls.Add(this.lblNoveRizeni5);
            this.pnlStats.Controls.Add(this.lblNoveRizeni4);
            this.pnlStats.Controls.Add(this.lblNoveRizeni3);
            this.pnlStats.Controls.Add(this.lblNoveRizeni2);
            this.pnlStats.Controls.Add(this.lblNoveRizeni1);
            this.pnlStats.Controls.Add(this.labelControl3);
            this.pnlStats.Controls.Add(this.lblDatum);
            this.pnlStats.Controls.Add(this.lblZmenenych);
            this.pnlStats.Controls.Add(this.lblNovych);
            this.pnlStats.Controls.Add(this.lblSpravce);
            this.pnlStats.Controls.Add(this.lblVeritel);
            this.pnlStats.Controls.Add(this.lblSubjekt);
            this.pnlStats.Controls.Add(this.lblUdalost);
            this.pnlStats.Controls.Add(this.lblRizeni);
            this.pnlStats.Controls.Add(this.labelControl2);
            this.pnlStats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStats.Location = new System.Drawing.Point(20, 194);
            this.pnlStats.Name = "pnlStats";
            this.pnlStats.Padding = new System.Windows.Forms.Padding(0, 40, 0, 0);
            this.pnlStats.Size = new System.Drawing.Size(220, 556);
            this.pnlStats.TabIndex = 6;
            this.pnlStats.Visible = false;
            // 
            // lblNoveRizeni5
            // 
            this.lblNoveRizeni5.AllowHtmlString = true;
            this.lblNoveRizeni5.Appearance.ImageAlign = (System.Drawing.ContentAlignment)(System.Drawing.ContentAlignment.MiddleLeft);
            this.lblNoveRizeni5.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblNoveRizeni5.Appearance.Image")));
            this.lblNoveRizeni5.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblNoveRizeni5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblNoveRizeni5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNoveRizeni5.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNoveRizeni5.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblNoveRizeni5.Location = new System.Drawing.Point(0, 420);
            this.lblNoveRizeni5.Name = "lblNoveRizeni5";
            this.lblNoveRizeni5.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblNoveRizeni5.Size = new System.Drawing.Size(220, 25);
            this.lblNoveRizeni5.TabIndex = 15;
            this.lblNoveRizeni5.Text = " -";
            this.lblNoveRizeni5.Click += new System.EventHandler(this.lblNoveRizeni1_Click);
            // 
            // lblNoveRizeni4
            // 
            this.lblNoveRizeni4.AllowHtmlString = true;
            this.lblNoveRizeni4.Appearance.ImageAlign = (System.Drawing.ContentAlignment)(System.Drawing.ContentAlignment.MiddleLeft);
            this.lblNoveRizeni4.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblNoveRizeni4.Appearance.Image")));
            this.lblNoveRizeni4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblNoveRizeni4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblNoveRizeni4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNoveRizeni4.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNoveRizeni4.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblNoveRizeni4.Location = new System.Drawing.Point(0, 395);
            this.lblNoveRizeni4.Name = "lblNoveRizeni4";
            this.lblNoveRizeni4.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblNoveRizeni4.Size = new System.Drawing.Size(220, 25);
            this.lblNoveRizeni4.TabIndex = 14;
            this.lblNoveRizeni4.Text = " -";
            this.lblNoveRizeni4.Click += new System.EventHandler(this.lblNoveRizeni1_Click);
            // 
            // lblNoveRizeni3
            // 
            this.lblNoveRizeni3.AllowHtmlString = true;
            this.lblNoveRizeni3.Appearance.ImageAlign = (System.Drawing.ContentAlignment)(System.Drawing.ContentAlignment.MiddleLeft);
            this.lblNoveRizeni3.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblNoveRizeni3.Appearance.Image")));
            this.lblNoveRizeni3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblNoveRizeni3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblNoveRizeni3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNoveRizeni3.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNoveRizeni3.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblNoveRizeni3.Location = new System.Drawing.Point(0, 370);
            this.lblNoveRizeni3.Name = "lblNoveRizeni3";
            this.lblNoveRizeni3.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblNoveRizeni3.Size = new System.Drawing.Size(220, 25);
            this.lblNoveRizeni3.TabIndex = 13;
            this.lblNoveRizeni3.Text = " -";
            this.lblNoveRizeni3.Click += new System.EventHandler(this.lblNoveRizeni1_Click);
            // 
            // lblNoveRizeni2
            // 
            this.lblNoveRizeni2.AllowHtmlString = true;
            this.lblNoveRizeni2.Appearance.ImageAlign = (System.Drawing.ContentAlignment)(System.Drawing.ContentAlignment.MiddleLeft);
            this.lblNoveRizeni2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblNoveRizeni2.Appearance.Image")));
            this.lblNoveRizeni2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblNoveRizeni2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblNoveRizeni2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNoveRizeni2.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNoveRizeni2.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblNoveRizeni2.Location = new System.Drawing.Point(0, 345);
            this.lblNoveRizeni2.Name = "lblNoveRizeni2";
            this.lblNoveRizeni2.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblNoveRizeni2.Size = new System.Drawing.Size(220, 25);
            this.lblNoveRizeni2.TabIndex = 12;
            this.lblNoveRizeni2.Text = " -";
            this.lblNoveRizeni2.Click += new System.EventHandler(this.lblNoveRizeni1_Click);
            // 
            // lblNoveRizeni1
            // 
            this.lblNoveRizeni1.AllowHtmlString = true;
            this.lblNoveRizeni1.Appearance.ImageAlign = (System.Drawing.ContentAlignment)(System.Drawing.ContentAlignment.MiddleLeft);
            this.lblNoveRizeni1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblNoveRizeni1.Appearance.Image")));
            this.lblNoveRizeni1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblNoveRizeni1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblNoveRizeni1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNoveRizeni1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNoveRizeni1.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblNoveRizeni1.Location = new System.Drawing.Point(0, 325);
            this.lblNoveRizeni1.Name = "lblNoveRizeni1";
            this.lblNoveRizeni1.Size = new System.Drawing.Size(220, 20);
            this.lblNoveRizeni1.TabIndex = 11;
            this.lblNoveRizeni1.Text = " -";
            this.lblNoveRizeni1.Click += new System.EventHandler(this.lblNoveRizeni1_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 13F);
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl3.Location = new System.Drawing.Point(0, 249);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Padding = new System.Windows.Forms.Padding(0, 40, 0, 15);
            this.labelControl3.Size = new System.Drawing.Size(214, 76);
            this.labelControl3.TabIndex = 10;
            this.labelControl3.Text = "Nejnovější insolvenční řízení:";
            // 
            // lblDatum
            // 
            this.lblDatum.AllowHtmlString = true;
            this.lblDatum.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblDatum.Appearance.ForeColor = System.Drawing.Color.DarkGray;
            this.lblDatum.Appearance.ImageAlign = (System.Drawing.ContentAlignment)(System.Drawing.ContentAlignment.MiddleLeft);
            this.lblDatum.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDatum.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblDatum.Location = new System.Drawing.Point(0, 224);
            this.lblDatum.Name = "lblDatum";
            this.lblDatum.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.lblDatum.Size = new System.Drawing.Size(177, 25);
            this.lblDatum.TabIndex = 7;
            this.lblDatum.Text = "Stav ze dne: <b>20.12.2012 10:34:11</b>";
            // 
            // lblZmenenych
            // 
            this.lblZmenenych.AllowHtmlString = true;
            this.lblZmenenych.Appearance.ImageAlign = (System.Drawing.ContentAlignment)(System.Drawing.ContentAlignment.MiddleLeft);
            this.lblZmenenych.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblZmenenych.Appearance.Image")));
            this.lblZmenenych.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblZmenenych.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblZmenenych.Location = new System.Drawing.Point(0, 204);
            this.lblZmenenych.Name = "lblZmenenych";
            this.lblZmenenych.Size = new System.Drawing.Size(144, 20);
            this.lblZmenenych.TabIndex = 9;
            this.lblZmenenych.Text = "Dnes změněných řízení: <b>0</b>";
            // 
            // lblNovych
            // 
            this.lblNovych.AllowHtmlString = true;
            this.lblNovych.Appearance.ImageAlign = (System.Drawing.ContentAlignment)(System.Drawing.ContentAlignment.MiddleLeft);
            this.lblNovych.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblNovych.Appearance.Image")));
            this.lblNovych.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNovych.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblNovych.Location = new System.Drawing.Point(0, 176);
            this.lblNovych.Name = "lblNovych";
            this.lblNovych.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.lblNovych.Size = new System.Drawing.Size(125, 28);
            this.lblNovych.TabIndex = 8;
            this.lblNovych.Text = "Dnes nových řízení: <b>0</b>";
            // 
            // lblSpravce
            // 
            this.lblSpravce.AllowHtmlString = true;
            this.lblSpravce.Appearance.ImageAlign = (System.Drawing.ContentAlignment)(System.Drawing.ContentAlignment.MiddleLeft);
            this.lblSpravce.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblSpravce.Appearance.Image")));
            this.lblSpravce.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSpravce.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblSpravce.Location = new System.Drawing.Point(0, 156);
            this.lblSpravce.Name = "lblSpravce";
            this.lblSpravce.Size = new System.Drawing.Size(141, 20);
            this.lblSpravce.TabIndex = 6;
            this.lblSpravce.Text = "Insolvenčních správců: <b>0</b>";
            // 
            // lblVeritel
            // 
            this.lblVeritel.AllowHtmlString = true;
            this.lblVeritel.Appearance.ImageAlign = (System.Drawing.ContentAlignment)(System.Drawing.ContentAlignment.MiddleLeft);
            this.lblVeritel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblVeritel.Appearance.Image")));
            this.lblVeritel.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblVeritel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblVeritel.Location = new System.Drawing.Point(0, 136);
            this.lblVeritel.Name = "lblVeritel";
            this.lblVeritel.Size = new System.Drawing.Size(71, 20);
            this.lblVeritel.TabIndex = 5;
            this.lblVeritel.Text = "Věřitelů: <b>0</b>";
            // 
            // lblSubjekt
            // 
            this.lblSubjekt.AllowHtmlString = true;
            this.lblSubjekt.Appearance.ImageAlign = (System.Drawing.ContentAlignment)(System.Drawing.ContentAlignment.MiddleLeft);
            this.lblSubjekt.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblSubjekt.Appearance.Image")));
            this.lblSubjekt.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSubjekt.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblSubjekt.Location = new System.Drawing.Point(0, 116);
            this.lblSubjekt.Name = "lblSubjekt";
            this.lblSubjekt.Size = new System.Drawing.Size(77, 20);
            this.lblSubjekt.TabIndex = 4;
            this.lblSubjekt.Text = "Subjektů: <b>0</b>";
            // 
            // lblUdalost
            // 
            this.lblUdalost.AllowHtmlString = true;
            this.lblUdalost.Appearance.ImageAlign = (System.Drawing.ContentAlignment)(System.Drawing.ContentAlignment.MiddleLeft);
            this.lblUdalost.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblUdalost.Appearance.Image")));
            this.lblUdalost.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblUdalost.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblUdalost.Location = new System.Drawing.Point(0, 96);
            this.lblUdalost.Name = "lblUdalost";
            this.lblUdalost.Size = new System.Drawing.Size(167, 20);
            this.lblUdalost.TabIndex = 3;
            this.lblUdalost.Text = "Událostí insolvenčních řízení: <b>0</b>";
            // 
            // lblRizeni
            // 
            this.lblRizeni.AllowHtmlString = true;
            this.lblRizeni.Appearance.ImageAlign = (System.Drawing.ContentAlignment)(System.Drawing.ContentAlignment.MiddleLeft);
            this.lblRizeni.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblRizeni.Appearance.Image")));
            this.lblRizeni.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblRizeni.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblRizeni.Location = new System.Drawing.Point(0, 76);
            this.lblRizeni.Name = "lblRizeni";
            this.lblRizeni.Size = new System.Drawing.Size(128, 20);
            this.lblRizeni.TabIndex = 2;
            this.lblRizeni.Text = "Insolvenčních řízení: <b>0</b>";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 13F);
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl2.Location = new System.Drawing.Point(0, 40);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.labelControl2.Size = new System.Drawing.Size(208, 36);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Stav insolvenčního rejstříku:";
            // 
            // lblCelkem
            // 
            this.lblCelkem.AllowHtmlString = true;
            this.lblCelkem.Appearance.ImageAlign = (System.Drawing.ContentAlignment)(System.Drawing.ContentAlignment.MiddleLeft);
            this.lblCelkem.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblCelkem.Appearance.Image")));
            this.lblCelkem.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCelkem.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblCelkem.LineLocation = DevExpress.XtraEditors.LineLocation.Left;
            this.lblCelkem.Location = new System.Drawing.Point(20, 166);
            this.lblCelkem.Name = "lblCelkem";
            this.lblCelkem.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.lblCelkem.Size = new System.Drawing.Size(69, 28);
            this.lblCelkem.TabIndex = 5;
            this.lblCelkem.Text = "Celkem: <b>0</b>";
            // 
            // lblNezkontrolovanych
            // 
            this.lblNezkontrolovanych.AllowHtmlString = true;
            this.lblNezkontrolovanych.Appearance.ImageAlign = (System.Drawing.ContentAlignment)(System.Drawing.ContentAlignment.MiddleLeft);
            this.lblNezkontrolovanych.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblNezkontrolovanych.Appearance.Image")));
            this.lblNezkontrolovanych.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNezkontrolovanych.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblNezkontrolovanych.Location = new System.Drawing.Point(20, 146);
            this.lblNezkontrolovanych.Name = "lblNezkontrolovanych";
            this.lblNezkontrolovanych.Size = new System.Drawing.Size(127, 20);
            this.lblNezkontrolovanych.TabIndex = 4;
            this.lblNezkontrolovanych.Text = "Nezkontrolovaných: <b>0</b>";
            // 
            // lblNovaUdalost
            // 
            this.lblNovaUdalost.AllowHtmlString = true;
            this.lblNovaUdalost.Appearance.ImageAlign = (System.Drawing.ContentAlignment)(System.Drawing.ContentAlignment.MiddleLeft);
            this.lblNovaUdalost.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblNovaUdalost.Appearance.Image")));
            this.lblNovaUdalost.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNovaUdalost.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblNovaUdalost.Location = new System.Drawing.Point(20, 126);
            this.lblNovaUdalost.Name = "lblNovaUdalost";
            this.lblNovaUdalost.Size = new System.Drawing.Size(205, 20);
            this.lblNovaUdalost.TabIndex = 3;
            this.lblNovaUdalost.Text = "Ze záznamem v IR a novou událostí: <b>0</b>";
            // 
            // lblSeZaznamem
            // 
            this.lblSeZaznamem.AllowHtmlString = true;
            this.lblSeZaznamem.Appearance.ImageAlign = (System.Drawing.ContentAlignment)(System.Drawing.ContentAlignment.MiddleLeft);
            this.lblSeZaznamem.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblSeZaznamem.Appearance.Image")));
            this.lblSeZaznamem.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSeZaznamem.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblSeZaznamem.Location = new System.Drawing.Point(20, 106);
            this.lblSeZaznamem.Name = "lblSeZaznamem";
            this.lblSeZaznamem.Size = new System.Drawing.Size(123, 20);
            this.lblSeZaznamem.TabIndex = 2;
            this.lblSeZaznamem.Text = "Se záznamem v IR: <b>0</b>";
            // 
            // lblBezZaznamu
            // 
            this.lblBezZaznamu.AllowHtmlString = true;
            this.lblBezZaznamu.Appearance.ImageAlign = (System.Drawing.ContentAlignment)(System.Drawing.ContentAlignment.MiddleLeft);
            this.lblBezZaznamu.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblBezZaznamu.Appearance.Image")));
            this.lblBezZaznamu.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBezZaznamu.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblBezZaznamu.Location = new System.Drawing.Point(20, 86);
            this.lblBezZaznamu.Name = "lblBezZaznamu";
            this.lblBezZaznamu.Size = new System.Drawing.Size(120, 20);
            this.lblBezZaznamu.TabIndex = 1;
            this.lblBezZaznamu.Text = "Bez záznamu v IR: <b>0</b>";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 13F);
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl1.Location = new System.Drawing.Point(20, 50);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.labelControl1.Size = new System.Drawing.Size(109, 36);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Vaše subjekty:";
            // 
            // tpPoctyRizeni
            // 
            this.tpPoctyRizeni.Controls.Add(this.ccPocetRizeni);
            this.tpPoctyRizeni.Image = ((System.Drawing.Image)(resources.GetObject("tpPoctyRizeni.Image")));
            this.tpPoctyRizeni.Name = "tpPoctyRizeni";
            this.tpPoctyRizeni.Size = new System.Drawing.Size(960, 643);
            this.tpPoctyRizeni.Text = "Počty insolvenčních řízení po rocích";
            // 
            // ccPocetRizeni
            // 
            this.ccPocetRizeni.AppearanceNameSerializable = "Nature Colors";
            this.ccPocetRizeni.BorderOptions.Visible = false;
            xyDiagram3D1.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram3D1.AxisX.Range.SideMarginsEnabled = true;
            xyDiagram3D1.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram3D1.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram3D1.RotationAngleX = 0;
            xyDiagram3D1.RotationAngleY = 0;
            xyDiagram3D1.RotationOrder = DevExpress.XtraCharts.RotationOrder.XYZ;
            xyDiagram3D1.RotationType = DevExpress.XtraCharts.RotationType.UseAngles;
            xyDiagram3D1.RuntimeRotation = true;
            xyDiagram3D1.RuntimeZooming = true;
            xyDiagram3D1.ZoomPercent = 180;
            this.ccPocetRizeni.Diagram = xyDiagram3D1;
            this.ccPocetRizeni.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ccPocetRizeni.Legend.Visible = false;
            this.ccPocetRizeni.Location = new System.Drawing.Point(0, 0);
            this.ccPocetRizeni.Name = "ccPocetRizeni";
            this.ccPocetRizeni.PaletteName = "Metro";
            bar3DSeriesLabel1.LineVisible = false;
            pointOptions1.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Number;
            pointOptions1.ValueNumericOptions.Precision = 0;
            bar3DSeriesLabel1.PointOptions = pointOptions1;
            bar3DSeriesLabel1.ShowForZeroValues = true;
            bar3DSeriesLabel1.Visible = true;
            series2.Label = bar3DSeriesLabel1;
            series2.Name = "PoctyRizeni";
            sideBySideBar3DSeriesView1.ColorEach = true;
            sideBySideBar3DSeriesView1.Model = DevExpress.XtraCharts.Bar3DModel.Cylinder;
            series2.View = sideBySideBar3DSeriesView1;
            this.ccPocetRizeni.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series2};
            bar3DSeriesLabel2.LineVisible = true;
            bar3DSeriesLabel2.Visible = true;
            this.ccPocetRizeni.SeriesTemplate.Label = bar3DSeriesLabel2;
            this.ccPocetRizeni.SeriesTemplate.View = sideBySideBar3DSeriesView2;
            this.ccPocetRizeni.Size = new System.Drawing.Size(960, 643);
            this.ccPocetRizeni.TabIndex = 0;
            // 
            // tpVek
            // 
            this.tpVek.Controls.Add(this.ccVek);
            this.tpVek.Image = ((System.Drawing.Image)(resources.GetObject("tpVek.Image")));
            this.tpVek.Name = "tpVek";
            this.tpVek.Size = new System.Drawing.Size(960, 643);
            this.tpVek.Text = "Věkové rozložení subjektů";
            // 
            // ccVek
            // 
            this.ccVek.AppearanceNameSerializable = "Nature Colors";
            this.ccVek.BorderOptions.Visible = false;
            simpleDiagram3D2.Dimension = 4;
            simpleDiagram3D2.RotationMatrixSerializable = "1;0;0;0;0;0.5;-0.866025403784439;0;0;0.866025403784439;0.5;0;0;0;0;1";
            simpleDiagram3D2.RotationType = DevExpress.XtraCharts.RotationType.UseMouseStandard;
            simpleDiagram3D2.RuntimeRotation = true;
            simpleDiagram3D2.RuntimeZooming = true;
            this.ccVek.Diagram = simpleDiagram3D2;
            this.ccVek.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ccVek.Location = new System.Drawing.Point(0, 0);
            this.ccVek.Name = "ccVek";
            this.ccVek.PaletteName = "Metro";
            pie3DSeriesLabel1.Antialiasing = true;
            pie3DSeriesLabel1.LineVisible = true;
            piePointOptions4.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            piePointOptions4.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Percent;
            piePointOptions4.ValueNumericOptions.Precision = 0;
            pie3DSeriesLabel1.PointOptions = piePointOptions4;
            pie3DSeriesLabel1.Position = DevExpress.XtraCharts.PieSeriesLabelPosition.Outside;
            series3.Label = pie3DSeriesLabel1;
            piePointOptions5.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            piePointOptions5.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Percent;
            piePointOptions5.ValueNumericOptions.Precision = 0;
            series3.LegendPointOptions = piePointOptions5;
            series3.Name = "Series 1";
            series3.SynchronizePointOptions = false;
            pie3DSeriesView1.ExplodeMode = DevExpress.XtraCharts.PieExplodeMode.UseFilters;
            series3.View = pie3DSeriesView1;
            this.ccVek.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series3};
            pie3DSeriesLabel2.LineVisible = true;
            this.ccVek.SeriesTemplate.Label = pie3DSeriesLabel2;
            this.ccVek.SeriesTemplate.View = pie3DSeriesView2;
            this.ccVek.Size = new System.Drawing.Size(960, 643);
            this.ccVek.TabIndex = 2;
            // 
            // tpSoudy
            // 
            this.tpSoudy.Controls.Add(this.xtraTabControl2);
            this.tpSoudy.Image = ((System.Drawing.Image)(resources.GetObject("tpSoudy.Image")));
            this.tpSoudy.Name = "tpSoudy";
            this.tpSoudy.Padding = new System.Windows.Forms.Padding(10);
            this.tpSoudy.Size = new System.Drawing.Size(960, 643);
            this.tpSoudy.Text = "Počty insolvenčních řízení na soudech";
            // 
            // xtraTabControl2
            // 
            this.xtraTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl2.Location = new System.Drawing.Point(10, 10);
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.SelectedTabPage = this.xtraTabPage2;
            this.xtraTabControl2.Size = new System.Drawing.Size(940, 623);
            this.xtraTabControl2.TabIndex = 0;
            this.xtraTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage2,
            this.xtraTabPage3});
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.ccSoudyCelkem);
            this.xtraTabPage2.Image = ((System.Drawing.Image)(resources.GetObject("xtraTabPage2.Image")));
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(934, 592);
            this.xtraTabPage2.Text = "Počty řízení celkem na jednotlivých soudech";
            // 
            // ccSoudyCelkem
            // 
            this.ccSoudyCelkem.AppearanceNameSerializable = "Nature Colors";
            this.ccSoudyCelkem.BorderOptions.Visible = false;
            simpleDiagram3D3.Dimension = 4;
            simpleDiagram3D3.RotationMatrixSerializable = "1;0;0;0;0;0.5;-0.866025403784439;0;0;0.866025403784439;0.5;0;0;0;0;1";
            simpleDiagram3D3.RotationType = DevExpress.XtraCharts.RotationType.UseMouseStandard;
            simpleDiagram3D3.RuntimeRotation = true;
            simpleDiagram3D3.RuntimeZooming = true;
            this.ccSoudyCelkem.Diagram = simpleDiagram3D3;
            this.ccSoudyCelkem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ccSoudyCelkem.Location = new System.Drawing.Point(0, 0);
            this.ccSoudyCelkem.Name = "ccSoudyCelkem";
            this.ccSoudyCelkem.PaletteName = "Metro";
            pie3DSeriesLabel3.Antialiasing = true;
            pie3DSeriesLabel3.LineVisible = true;
            piePointOptions6.PercentOptions.ValueAsPercent = false;
            piePointOptions6.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Number;
            piePointOptions6.ValueNumericOptions.Precision = 0;
            pie3DSeriesLabel3.PointOptions = piePointOptions6;
            pie3DSeriesLabel3.Position = DevExpress.XtraCharts.PieSeriesLabelPosition.Outside;
            series4.Label = pie3DSeriesLabel3;
            piePointOptions7.PercentOptions.ValueAsPercent = false;
            piePointOptions7.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            piePointOptions7.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Number;
            piePointOptions7.ValueNumericOptions.Precision = 0;
            series4.LegendPointOptions = piePointOptions7;
            series4.Name = "Series 1";
            series4.SynchronizePointOptions = false;
            pie3DSeriesView3.ExplodeMode = DevExpress.XtraCharts.PieExplodeMode.UseFilters;
            series4.View = pie3DSeriesView3;
            this.ccSoudyCelkem.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series4};
            pie3DSeriesLabel4.LineVisible = true;
            this.ccSoudyCelkem.SeriesTemplate.Label = pie3DSeriesLabel4;
            this.ccSoudyCelkem.SeriesTemplate.View = pie3DSeriesView4;
            this.ccSoudyCelkem.Size = new System.Drawing.Size(934, 592);
            this.ccSoudyCelkem.TabIndex = 1;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.ccSoudy);
            this.xtraTabPage3.Image = ((System.Drawing.Image)(resources.GetObject("xtraTabPage3.Image")));
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(934, 592);
            this.xtraTabPage3.Text = "Počty řízení na jednotlivých soudech po rocích";
            // 
            // ccSoudy
            // 
            this.ccSoudy.AppearanceNameSerializable = "Nature Colors";
            this.ccSoudy.BorderOptions.Visible = false;
            xyDiagram3D2.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram3D2.AxisX.Range.SideMarginsEnabled = true;
            xyDiagram3D2.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram3D2.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram3D2.LabelsResolveOverlappingMinIndent = 30;
            xyDiagram3D2.RotationMatrixSerializable = "1;0;0;0;0;1;0;0;0;0;1;0;0;0;0;1";
            xyDiagram3D2.RotationType = DevExpress.XtraCharts.RotationType.UseMouseStandard;
            xyDiagram3D2.RuntimeRotation = true;
            xyDiagram3D2.RuntimeZooming = true;
            xyDiagram3D2.ZoomPercent = 155;
            this.ccSoudy.Diagram = xyDiagram3D2;
            this.ccSoudy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ccSoudy.Location = new System.Drawing.Point(0, 0);
            this.ccSoudy.Name = "ccSoudy";
            this.ccSoudy.PaletteName = "Metro";
            stackedBar3DSeriesLabel1.Antialiasing = true;
            pointOptions2.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Number;
            pointOptions2.ValueNumericOptions.Precision = 0;
            stackedBar3DSeriesLabel1.PointOptions = pointOptions2;
            stackedBar3DSeriesLabel1.ResolveOverlappingMode = DevExpress.XtraCharts.ResolveOverlappingMode.Default;
            stackedBar3DSeriesLabel1.Visible = true;
            series5.Label = stackedBar3DSeriesLabel1;
            pointOptions3.PointView = DevExpress.XtraCharts.PointView.Values;
            pointOptions3.ValueNumericOptions.Precision = 0;
            series5.LegendPointOptions = pointOptions3;
            series5.Name = "Series 1";
            series5.Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] {
            seriesPoint1});
            series5.SynchronizePointOptions = false;
            stackedBar3DSeriesView1.BarWidth = 0.3D;
            stackedBar3DSeriesView1.Model = DevExpress.XtraCharts.Bar3DModel.Cylinder;
            series5.View = stackedBar3DSeriesView1;
            this.ccSoudy.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series5};
            stackedBar3DSeriesLabel2.Visible = true;
            this.ccSoudy.SeriesTemplate.Label = stackedBar3DSeriesLabel2;
            this.ccSoudy.SeriesTemplate.View = stackedBar3DSeriesView2;
            this.ccSoudy.Size = new System.Drawing.Size(934, 592);
            this.ccSoudy.TabIndex = 1;
            // 
            // tpNews
            // 
            this.tpNews.Controls.Add(this.wb);
            this.tpNews.Image = ((System.Drawing.Image)(resources.GetObject("tpNews.Image")));
            this.tpNews.Name = "tpNews";
            this.tpNews.Size = new System.Drawing.Size(960, 643);
            this.tpNews.Text = "Novinky";
            // 
            // wb
            // 
            this.wb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wb.Location = new System.Drawing.Point(0, 0);
            this.wb.MinimumSize = new System.Drawing.Size(20, 20);
            this.wb.Name = "wb";
            this.wb.Size = new System.Drawing.Size(960, 643);
            this.wb.TabIndex = 0;
            // 
            // ChartUserControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tc);
            this.Name = "ChartUserControl";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(976, 684);
            ((System.ComponentModel.ISupportInitialize)(simpleDiagram3D1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(doughnut3DSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(doughnut3DSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(doughnut3DSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(doughnut3DSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tc)).EndInit();
            this.tc.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlStats.ResumeLayout(false);
            this.pnlStats.PerformLayout();
            this.tpPoctyRizeni.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(xyDiagram3D1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bar3DSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBar3DSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bar3DSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBar3DSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccPocetRizeni)).EndInit();
            this.tpVek.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(simpleDiagram3D2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccVek)).EndInit();
            this.tpSoudy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).EndInit();
            this.xtraTabControl2.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(simpleDiagram3D3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccSoudyCelkem)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(xyDiagram3D2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccSoudy)).EndInit();
            this.tpNews.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraCharts.ChartControl chartControl;
        private DevExpress.XtraTab.XtraTabControl tc;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage tpPoctyRizeni;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.LabelControl lblNezkontrolovanych;
        private DevExpress.XtraEditors.LabelControl lblNovaUdalost;
        private DevExpress.XtraEditors.LabelControl lblSeZaznamem;
        private DevExpress.XtraEditors.LabelControl lblBezZaznamu;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lblCelkem;
        private System.Windows.Forms.Panel pnlStats;
        private DevExpress.XtraEditors.LabelControl lblDatum;
        private DevExpress.XtraEditors.LabelControl lblSpravce;
        private DevExpress.XtraEditors.LabelControl lblVeritel;
        private DevExpress.XtraEditors.LabelControl lblSubjekt;
        private DevExpress.XtraEditors.LabelControl lblUdalost;
        private DevExpress.XtraEditors.LabelControl lblRizeni;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraCharts.ChartControl ccPocetRizeni;
        private DevExpress.XtraTab.XtraTabPage tpSoudy;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraCharts.ChartControl ccSoudyCelkem;
        private DevExpress.XtraCharts.ChartControl ccSoudy;
        private DevExpress.XtraEditors.LabelControl lblZmenenych;
        private DevExpress.XtraEditors.LabelControl lblNovych;
        private DevExpress.XtraEditors.LabelControl lblNoveRizeni5;
        private DevExpress.XtraEditors.LabelControl lblNoveRizeni4;
        private DevExpress.XtraEditors.LabelControl lblNoveRizeni3;
        private DevExpress.XtraEditors.LabelControl lblNoveRizeni2;
        private DevExpress.XtraEditors.LabelControl lblNoveRizeni1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraTab.XtraTabPage tpNews;
        private System.Windows.Forms.WebBrowser wb;
        private DevExpress.XtraTab.XtraTabPage tpVek;
        private DevExpress.XtraCharts.ChartControl ccVek;
    }
}
