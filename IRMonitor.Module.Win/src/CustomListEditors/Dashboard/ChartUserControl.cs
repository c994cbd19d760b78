/*
 * Fills a dashboard with counts of the user's subjects and with statistics about the whole
 * register. RefreshData runs on the calling thread. It counts Subjekt rows for each
 * SubjektZaznamType, writes the counts into labels and the doughnut chart, then calls LoadStats.
 * LoadStats hides the statistics panel and tabs and fetches an XML document from
 * WSJournalSynchronizer on a BackgroundWorker. Its completion handler passes the parsed DataSet to
 * ShowStats, which binds or fills each chart and shows the tabs again. The news tab loads its web
 * page only the first time it is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Xml;
using DevExpress.ExpressApp;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using IRMonitor.JournalSync;
using IRMonitor.Module.Utilities;

namespace IRMonitor.Module.Win.CustomListEditors.Dashboard {
    public partial class ChartUserControl : XtraUserControl, IUserControlHostEditor {
        public ChartUserControl() {
            InitializeComponent();
        }

        /// <summary>
        /// Nothing is filled until this is called. Counts go through the object space's XPO
        /// Session, so the object space must be an XPO ObjectSpace. The object space is disposed
        /// when this returns, while LoadStats goes on in its own worker.
        /// </summary>
        public void RefreshData() {
            using (IObjectSpace objectSpace = IRMonitor.ApplicationCore.ApplicationCore.Instance.CreateObjectSpace()) {
                DevExpress.Xpo.Session session = ((DevExpress.ExpressApp.ObjectSpace)objectSpace).Session;
                // As the labels below show, state 0 is not checked, 10 is without record, 20 is
                // with record, and 30 is with record and a new event.
                int notChecked = (int)session.ExecuteScalar("SELECT COUNT(1) FROM Subjekt WHERE SubjektZaznamType=0");
                int withRecord = (int)session.ExecuteScalar("SELECT COUNT(1) FROM Subjekt WHERE SubjektZaznamType=20");
                int withNewEvent = (int)session.ExecuteScalar("SELECT COUNT(1) FROM Subjekt WHERE SubjektZaznamType=30");
                int withoutRecord = (int)session.ExecuteScalar("SELECT COUNT(1) FROM Subjekt WHERE SubjektZaznamType=10");
                int total = MaxRecordsHelper.SubjektCount(session);

                lblBezZaznamu.Text = string.Format("Bez záznamu v IR: <b>{0:N0}</b>", withoutRecord);
                lblSeZaznamem.Text = string.Format("Se záznamem v IR: <b>{0:N0}</b>", withRecord);
                lblNovaUdalost.Text = string.Format("Ze záznamem v IR a novou událostí: <b>{0:N0}</b>", withNewEvent);
                lblNezkontrolovanych.Text = string.Format("Nezkontrolovaných: <b>{0:N0}</b>", notChecked);
                lblCelkem.Text = string.Format("Celkem: <b>{0:N0}</b>", total);

                // When every count is zero, all four labels stay visible and show 0. Otherwise
                // only nonzero states are shown. For example, withoutRecord 5, withRecord 0,
                // withNewEvent 2 and notChecked 0 show only lblBezZaznamu and lblNovaUdalost.
                if (withoutRecord == 0 && withRecord == 0 && withNewEvent == 0 && notChecked == 0) {
                    lblBezZaznamu.Visible = true;
                    lblSeZaznamem.Visible = true;
                    lblNovaUdalost.Visible = true;
                    lblNezkontrolovanych.Visible = true;
                } else {
                    lblBezZaznamu.Visible = withoutRecord > 0;
                    lblSeZaznamem.Visible = withRecord > 0;
                    lblNovaUdalost.Visible = withNewEvent > 0;
                    lblNezkontrolovanych.Visible = notChecked > 0;
                }

                // The point order notChecked, withRecord, withNewEvent, withoutRecord must stay as
                // it is, because chartControl_CustomDrawSeriesPoint colours points by position.
                // The finally makes sure EndUpdate runs even if an Add throws.
                chartControl.Series.BeginUpdate();
                try {
                    chartControl.Series[0].Points.Clear();
                    chartControl.Series[0].Points.Add(new SeriesPoint("Nezkontrolováno", new double[] { notChecked }));
                    chartControl.Series[0].Points.Add(new SeriesPoint("Má záznam v IR", new double[] { withRecord }));
                    chartControl.Series[0].Points.Add(new SeriesPoint("Má záznam v IR s novou událostí", new double[] { withNewEvent }));
                    chartControl.Series[0].Points.Add(new SeriesPoint("Nemá záznam v IR", new double[] { withoutRecord }));
                } finally {
                    chartControl.Series.EndUpdate();
                }

                LoadStats();
            }
        }

        /// <summary>
        /// Hides the right-hand statistics panel and the three statistics tabs. The subject chart
        /// and the news tab are left as they are.
        /// </summary>
        private void HideStats() {
            pnlStats.Visible = false;
            tpPoctyRizeni.PageVisible = false;
            tpSoudy.PageVisible = false;
            tpVek.PageVisible = false;
        }

        private void LoadStats() {
            // Hiding first keeps earlier statistics out of view until a new fetch succeeds.
            HideStats();
            BackgroundWorker worker = new BackgroundWorker();
            // Any exception in this handler lands in the catch and leaves everything hidden. That
            // includes the one raised by reading args.Result after DoWork threw, and one from a
            // malformed table in ShowStats.
            worker.RunWorkerCompleted += (sender, args) => {
                try {
                    DataSet stats = args.Result as DataSet;
                    if (stats.Tables.Count > 0) {
                        ShowStats(stats);
                    } else {
                        // An empty reply produces no tables. The tabs then stay hidden from the
                        // earlier HideStats.
                        pnlStats.Visible = false;
                    }
                    ((BackgroundWorker)sender).Dispose();
                } catch {
                    HideStats();
                }
            };
            worker.DoWork += (sender, args) => {
                string xml = WSJournalSynchronizer.GetStatistics();
                DataSet stats = new DataSet();
                // An empty reply skips parsing and leaves the DataSet with no tables.
                if (xml != string.Empty) {
                    using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(xml))) {
                        XmlReader reader = XmlReader.Create(stream);
                        // InferTypedSchema gives columns inferred types. A numeric column then
                        // formats with N0, while a column inferred as string prints unformatted.
                        stats.ReadXml(reader, XmlReadMode.InferTypedSchema);
                    }
                }
                args.Result = stats;
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Expects at least six tables. Table 0 is a summary row with columns 0 to 7, where column
        /// 5 is the timestamp. Table 1 holds yearly counts, 2 per-court totals, 3 per-court yearly
        /// counts, 4 the newest proceedings and 5 the age groups. A missing table, row or column
        /// throws, and the completion handler's catch hides everything.
        /// </summary>
        private void ShowStats(DataSet stats) {
            DataRow summary = stats.Tables[0].Rows[0];
            lblRizeni.Text = string.Format("Insolvenčních řízení: <b>{0:N0}</b>", summary[0]);
            lblUdalost.Text = string.Format("Událostí insolvenčních řízení: <b>{0:N0}</b>", summary[1]);
            lblSubjekt.Text = string.Format("Subjektů: <b>{0:N0}</b>", summary[2]);
            lblVeritel.Text = string.Format("Věřitelů: <b>{0:N0}</b>", summary[3]);
            lblSpravce.Text = string.Format("Insolvenčních správců: <b>{0:N0}</b>", summary[4]);
            lblNovych.Text = string.Format("Dnes nových řízení: <b>{0:N0}</b>", summary[6]);
            lblZmenenych.Text = string.Format("Dnes změněných řízení: <b>{0:N0}</b>", summary[7]);
            lblDatum.Text = string.Format("Stav ze dne: <b>{0:G}</b>", summary[5]);

            DataTable byYear = stats.Tables[1];
            // The yearly chart binds column 0 as argument and column 1 as value. The per-court pie
            // below binds column 1 as name and column 2 as count, and skips column 0.
            ccPocetRizeni.Series[0].DataSource = byYear;
            ccPocetRizeni.Series[0].ArgumentDataMember = byYear.Columns[0].ColumnName;
            ccPocetRizeni.Series[0].ValueDataMembers.Clear();
            ccPocetRizeni.Series[0].ValueDataMembers.AddRange(new string[] { byYear.Columns[1].ColumnName });

            DataTable byCourt = stats.Tables[2];
            ccSoudyCelkem.Series[0].DataSource = byCourt;
            ccSoudyCelkem.Series[0].ArgumentDataMember = byCourt.Columns[1].ColumnName;
            ccSoudyCelkem.Series[0].ValueDataMembers.Clear();
            ccSoudyCelkem.Series[0].ValueDataMembers.AddRange(new string[] { byCourt.Columns[2].ColumnName });

            FillCourtsByYear(stats.Tables[3]);
            FillAges(stats.Tables[5]);
            FillNewestProceedings(stats.Tables[4]);

            pnlStats.Visible = true;
            tpPoctyRizeni.PageVisible = true;
            tpSoudy.PageVisible = true;
            tpVek.PageVisible = true;
        }

        /// <summary>
        /// Rebuilds ccSoudy with one stacked 3D cylinder series for each distinct court id in
        /// column 0. Each series is named from column 1 of the first row with that id.
        /// </summary>
        private void FillCourtsByYear(DataTable courtYears) {
            ccSoudy.Series.Clear();
            Dictionary<Guid, string> courts = new Dictionary<Guid, string>();
            foreach (DataRow row in courtYears.Rows) {
                // Column 0 must parse as a Guid, or a FormatException ends ShowStats.
                Guid courtId = new Guid(row[0].ToString());
                if (!courts.ContainsKey(courtId)) {
                    courts.Add(courtId, row[1].ToString());
                }
            }
            foreach (Guid courtId in courts.Keys) {
                ccSoudy.Series.Add(courts[courtId], DevExpress.XtraCharts.ViewType.StackedBar3D);
                Series series = ccSoudy.Series[ccSoudy.Series.Count - 1];
                series.Label.Visible = true;
                series.Label.ResolveOverlappingMode = ResolveOverlappingMode.Default;
                series.Label.ResolveOverlappingMinIndent = -1;
                ((StackedBar3DSeriesView)series.View).Model = Bar3DModel.Cylinder;
                // Years run from 2008 through the current year. For each year, the first row with
                // this court whose column 3 text equals the year supplies column 2 as the value. A
                // year with no row gets no point, so rows only for 2010 and 2012 give a series
                // with two points.
                for (int year = 2008; year <= DateTime.Now.Year; year++) {
                    foreach (DataRow row in courtYears.Rows) {
                        if (new Guid(row[0].ToString()) == courtId && row[3].ToString() == year.ToString()) {
                            series.Points.Add(new SeriesPoint(year, new object[] { row[2] }));
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads thirteen values from columns 0 to 12 of the first row, one for each age band in
        /// order. Fewer columns or an empty table throws.
        /// </summary>
        private void FillAges(DataTable ages) {
            string[] ageGroups = {
                "<20 let", "21 - 25 let", "26 - 30 let", "31 - 35 let", "36 - 40 let", "41 - 45 let", "46 - 50 let",
                "51 - 55 let", "56 - 60 let", "61 - 65 let", "66 - 70 let", "71 - 75 let", ">76 let"
            };
            ccVek.Series[0].Points.Clear();
            for (int i = 0; i < ageGroups.Length; i++) {
                ccVek.Series[0].Points.Add(new SeriesPoint(ageGroups[i], new object[] { ages.Rows[0][i] }));
            }
        }

        private void FillNewestProceedings(DataTable newest) {
            LabelControl[] labels = { lblNoveRizeni1, lblNoveRizeni2, lblNoveRizeni3, lblNoveRizeni4, lblNoveRizeni5 };
            // Fills at most five labels from the first rows. Labels past the row count keep their
            // earlier text and Tag. The text uses label markup: column 1 in bold, column 2 small,
            // then column 0 and a dim gray column 3 on the following lines.
            for (int i = 0; i <= newest.Rows.Count - 1; i++) {
                if (i >= labels.Length) {
                    break;
                }
                DataRow row = newest.Rows[i];
                labels[i].Text = "<b>" + row[1].ToString() + "</b> <size=7>(" + row[2].ToString() + ")\r\n" + row[0].ToString() + "\r\n<color=dimgray>" + row[3].ToString();
                // Tag holds a URL whose query is the URL-token encoding of "IRM|" plus column 0,
                // and lblNoveRizeni1_Click opens it.
                labels[i].Tag = string.Format("http://redir.example?a={0}", HttpServerUtility.UrlTokenEncode(Encoding.Default.GetBytes("IRM|" + row[0].ToString())));
            }
        }

        /// <summary>
        /// Colours the four subject-state points by identity against the first four points of
        /// Series[0]. The colour therefore follows the position set in RefreshData, not the point's
        /// name.
        /// </summary>
        private void chartControl_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e) {
            if (e.SeriesPoint == chartControl.Series[0].Points[0]) {
                e.SeriesDrawOptions.Color = System.Drawing.Color.FromArgb(18, 191, 255);
            } else if (e.SeriesPoint == chartControl.Series[0].Points[1]) {
                e.SeriesDrawOptions.Color = System.Drawing.Color.FromArgb(255, 245, 30);
            } else if (e.SeriesPoint == chartControl.Series[0].Points[2]) {
                e.SeriesDrawOptions.Color = System.Drawing.Color.FromArgb(255, 82, 119);
            } else if (e.SeriesPoint == chartControl.Series[0].Points[3]) {
                e.SeriesDrawOptions.Color = System.Drawing.Color.FromArgb(173, 255, 89);
            }
        }

        /// <summary>
        /// All five newest-proceeding labels share this handler, and a label never filled has a
        /// null Tag and does nothing. On Unix the quoted URL is passed to xdg-open, and elsewhere
        /// Process.Start hands the URL to the shell.
        /// </summary>
        private void lblNoveRizeni1_Click(object sender, EventArgs e) {
            LabelControl label = sender as LabelControl;
            if (label != null && label.Tag != null) {
                if (Environment.OSVersion.Platform == PlatformID.Unix) {
                    System.Diagnostics.Process.Start("xdg-open", "\"" + label.Tag + "\"");
                } else {
                    System.Diagnostics.Process.Start(label.Tag.ToString());
                }
            }
        }

        private void tc_SelectedPageChanged(object sender, TabPageChangedEventArgs e) {
            // tpNews.Tag works as a load-once flag: the browser navigates only on the first
            // selection, and later visits keep whatever page it shows.
            if (tc.SelectedTabPage == tpNews && tpNews.Tag == null) {
                wb.Navigate("http://www.news.example/novinky/");
                tpNews.Tag = 1;
            }
        }
    }
}
