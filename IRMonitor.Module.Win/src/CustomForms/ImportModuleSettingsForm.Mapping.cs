/*
 * Drives the import-settings wizard: page navigation that depends on the chosen data source,
 * validation of each page, a preview load, and the mapping of source columns onto subject fields.
 * The preview reads either a delimited text file or the result of an SQL query into a DataSet. It
 * also fills the shared columnValues list, which the preview page's validation then copies into
 * every mapping combo. In each combo, index 0 means "not imported" and index k above 0 stands for
 * preview column k-1. LoadData restores a saved ImportModuleSettings record into the controls and
 * parks each saved mapping index in the combo's Tag until the combos are filled. The Finish
 * handler writes the controls back to that record and commits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Persistent.BaseImpl;
using DevExpress.ExpressApp;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using IRMonitor.Module.BusinessObjects;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using System.Threading;
using System.IO;
using System.Data.OleDb;
using DevExpress.XtraEditors.Controls;
using IRMonitor.ApplicationCore;

namespace IRMonitor.Module.Win.CustomForms
{
    public partial class ImportModuleSettingsForm : XtraForm
    {
        private void wizardControl1_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            // Source 6 is the text file: it skips the SQL query page and goes straight to the
            // preview. The preview is loaded here because no query page validation runs; if it
            // fails, the wizard stays on the settings page. Other
            // non-zero sources go through the query page. Source 0 picks its table, view or query
            // on wpSQLProviderSettings and then skips the query page.
            if (e.Direction == Direction.Forward)
            {
                // The text-file source is index 6 of rgDataSource; the same index selects the file
                // branch in LoadDataPreview and case 6 in LoadData and the Finish handler.
                if (e.PrevPage == wpProviderSettings && rgDataSource.SelectedIndex == 6)
                {
                    e.Page = wpDataPreview;
                    // Setting Cancel keeps the wizard on the current page when the preview load
                    // reports failure; the error message has already been shown by
                    // LoadDataPreview.
                    e.Cancel = !LoadDataPreviewEx();
                }
                else if (e.PrevPage == wpProviderSettings && rgDataSource.SelectedIndex > 0)
                    e.Page = wpSQLQuery;
                else if (e.PrevPage == wpSQLProviderSettings && rgDataSource.SelectedIndex == 0)
                    e.Page = wpDataPreview;
            }
            else
            {
                // Going back mirrors the forward skips, so each source returns to the page it came
                // from rather than passing through a page it never visited.
                if (e.PrevPage == wpSQLQuery)
                    e.Page = wpProviderSettings;
                else if (e.PrevPage == wpDataPreview && rgDataSource.SelectedIndex == 0)
                    e.Page = wpSQLProviderSettings;
                else if (e.PrevPage == wpDataPreview && rgDataSource.SelectedIndex == 6)
                    e.Page = wpProviderSettings;
            }
        }

        private void wizardControl1_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {

        }

        /// <summary>
        /// Validates the MS SQL source choice and then loads the preview immediately, so a
        /// connection or query error keeps the user on this page.
        /// </summary>
        private void wpSQLProviderSettings_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            // Backward moves are always allowed, so the user can go back without filling in this
            // page.
            if (e.Direction == Direction.Backward)
            {
                e.Valid = true;
                return;
            }
            // cbMSSQLDataSource picks the source kind: 0 is a table from lbMSSQLTables, 1 is a
            // view from lbMSSQLViews and 2 is free SQL in meMSSQLSQL. GetSqlQuery and the Finish
            // handler read the same three indexes.
            if (cbMSSQLDataSource.SelectedIndex == 0)
            {
                // A selected list item is a precondition for GetSqlQuery, which calls ToString on
                // SelectedValue for the table and view cases.
                e.Valid = lbMSSQLTables.SelectedIndex >= 0;
                if (!e.Valid)
                    e.ErrorText = "Vyberte tabulku ze které se budou data načítat.";
            }
            if (cbMSSQLDataSource.SelectedIndex == 1)
            {
                e.Valid = lbMSSQLViews.SelectedIndex >= 0;
                if (!e.Valid)
                    e.ErrorText = "Vyberte view ze kterého se budou data načítat.";
            }
            if (cbMSSQLDataSource.SelectedIndex == 2)
            {
                e.Valid = !string.IsNullOrEmpty(meMSSQLSQL.Text.Trim());
                if (!e.Valid)
                    e.ErrorText = "Zadejte SQL dotaz pro načtení dat.";
            }

            // The preview is loaded only once the selection itself is valid; a failed load turns
            // the page invalid.
            if (e.Valid)
            {
                DataSet ds;
                if (!LoadDataPreview(out ds))
                    e.Valid = false;
                else
                {
                    // Clearing DataSource before assigning the new table, then calling
                    // ForceInitialize and PopulateColumns, rebuilds the grid columns for the new
                    // table's schema. The schema can change between loads, for example when
                    // another table is picked.
                    gcData.DataSource = null;
                    gcData.DataSource = ds.Tables[0];
                    gcData.ForceInitialize();
                    gvData.PopulateColumns();
                }

                // Column widths are refit even when the load failed, in which case the grid still
                // shows its earlier contents.
                gvData.BestFitColumns();
            }
        }

        /// <summary>
        /// Validates the query page used by non-MS SQL sources and loads the preview as part of
        /// moving forward.
        /// </summary>
        private void wpSQLQuery_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            if (e.Direction == Direction.Backward)
            {
                e.Valid = true;
                return;
            }
            // The text-file source needs no query text, because its preview comes from the file
            // rather than from GetSqlQuery.
            if (rgDataSource.SelectedIndex == 6)
                e.Valid = true;
            else
            {
                e.Valid = !string.IsNullOrEmpty(meSQLQuery.Text.Trim());
                if (!e.Valid)
                    e.ErrorText = "Zadejte SQL dotaz pro načtení dat.";
            }
            if (e.Valid)
            {
                e.Valid = LoadDataPreviewEx();
            }
        }

        /// <summary>
        /// Runs LoadDataPreview and binds its first table to the grid; returns false, leaving the
        /// grid as it was, when the load failed.
        /// </summary>
        private bool LoadDataPreviewEx()
        {
            var result = true;
            DataSet ds;
            if (!LoadDataPreview(out ds))
                result = false;
            else
            {
                gcData.DataSource = null;
                gcData.DataSource = ds.Tables[0];
                gcData.ForceInitialize();
                gvData.PopulateColumns();
            }
            gvData.BestFitColumns();
            return result;
        }

        /// <summary>
        /// Builds the query text for the preview from the current controls; the text-file source
        /// does not use it.
        /// </summary>
        private string GetSqlQuery()
        {
            switch (rgDataSource.SelectedIndex)
            {
                case 0:
                    switch (cbMSSQLDataSource.SelectedIndex)
                    {
                        case 0:
                            // The list items may carry <b> and </b> markup, which is stripped
                            // before the name is placed after SELECT * FROM. A list item
                            // "<b>Customers</b>" becomes "SELECT * FROM Customers".
                            return string.Format("SELECT * FROM {0}",
                                                 lbMSSQLTables.SelectedValue.ToString().Replace("<b>", string.Empty).
                                                     Replace("</b>", string.Empty));
                        case 1:
                            return string.Format("SELECT * FROM {0}",
                                                 lbMSSQLViews.SelectedValue.ToString().Replace("<b>", string.Empty).
                                                     Replace("</b>", string.Empty));
                        // cbMSSQLDataSource index 2, and any other index, uses the free SQL text
                        // as typed, trimmed.
                        default:
                            return meMSSQLSQL.Text.Trim();
                    }
                default:
                    return meSQLQuery.Text.Trim();
            }
        }

        /// <summary>
        /// Copies the first result set of an XPO query into a DataSet with one untyped table.
        /// Column names are the DataTable defaults and values keep their original order.
        /// </summary>
        private DataSet ConvertDataToDataSet(SelectedData sd)
        {
            var ds = new DataSet();
            ds.Tables.Add(new DataTable());
            // An empty result still yields a DataSet with one table and no columns, so callers can
            // always use Tables[0]. SetComboBoxValues then offers only the "not imported" entry.
            if (sd.ResultSet.Length == 0 || sd.ResultSet[0].Rows.Length == 0) return ds;
            // The column count comes from the first row alone. For example, a first row with 3
            // values creates 3 columns.
            for (int i = 0; i <= sd.ResultSet[0].Rows[0].Values.Length - 1; i++)
            {
                ds.Tables[0].Columns.Add();
            }
            for (int i = 0; i <= sd.ResultSet[0].Rows.Length - 1; i++)
            {
                ds.Tables[0].Rows.Add(sd.ResultSet[0].Rows[i].Values);
            }
            return ds;
        }

        /// <summary>
        /// Loads the preview on a worker thread while the UI thread waits and keeps pumping
        /// messages. Any exception from the worker is reported in a message box, and the method
        /// returns false.
        /// </summary>
        private bool LoadDataPreview(out DataSet dataset)
        {
            dataset = null;
            Exception exception = null;
            DataSet ds = null;
            ShowWaitMessage("Načítání dat...");
            // The event is signalled by the worker in both the success and the failure path, so
            // the wait loop below always ends.
            var evt = new ManualResetEvent(false);
            Thread th = new Thread(() =>
                      {
                          try
                          {
                              if (rgDataSource.SelectedIndex == 6)
                              {
                                  // The file is read whole with the encoding named in
                                  // ceExcelKodovani. An unknown encoding name throws, which the
                                  // catch turns into a failed load.
                                  var lines = File.ReadAllLines(teExcelNazevSouboru.Text, Encoding.GetEncoding(ceExcelKodovani.Text));
                                  var res = new DataSet();
                                  var table = new DataTable();
                                  table.TableName = "t1";
                                  // The first line always defines the column count, whether or not
                                  // it holds header names. The separator is the whole text of
                                  // teExcelSeparator, not a single character.
                                  var headers = lines[0].Split(new [] { teExcelSeparator.Text }, StringSplitOptions.None);
                                  foreach (var header in headers)
                                  {
                                      var column = new DataColumn();
                                      // With a header row, its fields are used as column names as
                                      // they stand, without the space and quote trimming applied
                                      // to data fields. Two equal names make Columns.Add throw,
                                      // and the load fails.
                                      if (ceExcelPrvniRadek.Checked) column.ColumnName = header;
                                      else column.ColumnName = "Col" + (table.Columns.Count + 1);
                                      column.DataType = typeof(string);
                                      table.Columns.Add(column);
                                  }
                                  // All columns are typed as string, so the preview performs no
                                  // type conversion of the file's contents.
                                  for (int j = 0; j < lines.Length; j++)
                                  {
                                      if (j == 0 && ceExcelPrvniRadek.Checked)
                                          continue;
                                      if (j > 100)
                                          break;
                                      // Each field has leading and trailing spaces and double
                                      // quotes removed. A field of ` "Praha" ` becomes Praha;
                                      // quotes inside a field are kept.
                                      var arr = lines[j].Split(new[] { teExcelSeparator.Text }, StringSplitOptions.None).Select(
                                          a => a.TrimStart(new[] { ' ', '"' }).TrimEnd(new[] { ' ', '"' })).ToArray();
                                      // A line with more fields than the table has columns adds
                                      // extra columns with default names. A line with fewer fields
                                      // leaves the remaining cells empty.
                                      while (arr.Length > table.Columns.Count)
                                          table.Columns.Add();
                                      table.Rows.Add(arr);
                                  }
                                  
                                  res.Tables.Add(table);
                                  // AcceptChanges marks the loaded rows as unchanged, so the table
                                  // presents them as plain data rather than pending additions.
                                  res.AcceptChanges();
                                  ds = res;
                              }
                              else
                              {
                                  using (var dl = XpoDefault.GetDataLayer(GetConnectionString(), AutoCreateOption.None))
                                  using (var session = new Session(dl))
                                  {
                                      ds = ConvertDataToDataSet(session.ExecuteQuery(GetSqlQuery()));
                                  }
                              }
                              // The mapping entries in columnValues are rebuilt from this DataSet
                              // on the worker thread, before the wait ends.
                              SetComboBoxValues(ds);
                              System.Threading.Thread.Sleep(250);
                          }
                          catch (Exception exc)
                          {
                              exception = exc;
                          }
                          evt.Set();
                      });
            th.Start();
            // Polls every 100 ms and calls Application.DoEvents between polls, so the wait message
            // and the form keep repainting while the worker runs.
            while (!evt.WaitOne(100))
            {
                Application.DoEvents();
            }
            evt.Close();
            HideWaitMessage();
            // On failure dataset stays null. Callers only touch it after a true result.
            if (exception != null)
            {
                XtraMessageBox.Show("Načtení dat se nezdařilo. Prosím ověřte zadané údaje.\r\n\r\nChyba: " + exception.Message,
                                    "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else dataset = ds;
            return exception == null;
        }

        /// <summary>
        /// Rebuilds columnValues: entry 0 is the "not imported" item, and entry i+1 labels column i
        /// together with a sample of its values. Entry positions are what the mapping combos'
        /// indexes refer to.
        /// </summary>
        private void SetComboBoxValues(DataSet ds)
        {
            columnValues.Clear();
            columnValues.Add("<b>Neimportovat</b>");
            for (int i = 0; i <= ds.Tables[0].Columns.Count - 1; i++)
            {
                StringBuilder sb = new StringBuilder();
                int cnt = 0;
                for (int j = 0; j <= ds.Tables[0].Rows.Count - 1; j++)
                {
                    // DBNull cells give an empty string from ToString, so they are skipped like
                    // blank cells.
                    if (ds.Tables[0].Rows[j][i] != null && !string.IsNullOrEmpty(ds.Tables[0].Rows[j][i].ToString().Trim()))
                    {
                        cnt++;
                        sb.Append(ds.Tables[0].Rows[j][i].ToString().Trim());
                        // Values are joined with "; " and at most 10 are taken. For example, a
                        // column holding "A", "", "B" gives "(A; B; )", with a trailing separator,
                        // while a column reaching the tenth value ends right after it.
                        if (cnt >= 10)
                            break;
                        sb.Append("; ");
                    }
                }
                // A column whose sampled cells are all empty gets a bare label with no sample in
                // brackets.
                if (string.IsNullOrEmpty(sb.ToString().Trim()))
                {
                    columnValues.Add(string.Format("<b>Sloupec {0}</b>", i + 1));
                }
                else columnValues.Add(string.Format("<b>Sloupec {0}</b>  ({1})", (i + 1), sb.ToString()));
            }
        }

        /// <summary>
        /// Leaving the preview forward refills all fifteen mapping combos from the freshly built
        /// columnValues. Moving backward changes nothing.
        /// </summary>
        private void wpDataPreview_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            e.Valid = true;
            if (e.Direction == Direction.Forward)
            {
                SetComboBoxValues(cbID);
                SetComboBoxValues(cbIC);
                SetComboBoxValues(cbDIC);
                SetComboBoxValues(cbRC);
                SetComboBoxValues(cbJmeno);
                SetComboBoxValues(cbNazev);
                SetComboBoxValues(cbDatumNarozeni);
                SetComboBoxValues(cbUlice);
                SetComboBoxValues(cbCP);
                SetComboBoxValues(cbMesto);
                SetComboBoxValues(cbPSC);
                SetComboBoxValues(cbStat);
                SetComboBoxValues(cbKod);
                SetComboBoxValues(cbKodOJ);
                SetComboBoxValues(cbNazevOJ);
            }
        }

        /// <summary>
        /// Replaces a combo's items with columnValues and then chooses which entry to select.
        /// BeginUpdate and EndUpdate bracket the refill, and the finally block selects an entry and
        /// recolours the combo even if the refill throws.
        /// </summary>
        private void SetComboBoxValues(ComboBoxEdit cb)
        {
            // The previous selection is read before Clear, because clearing the items resets it.
            int index = cb.SelectedIndex;
            cb.Properties.Items.BeginUpdate();
            try
            {
                cb.Properties.Items.Clear();
                cb.Properties.Items.AddRange(columnValues.ToArray());
            }
            finally
            {
                cb.Properties.Items.EndUpdate();
                // A user's earlier choice above 0 is kept while the new list still has that entry.
                // A combo never selected (index -1) takes the index saved in Tag by LoadData.
                // Anything else falls back to 0. For example, index 5 with only 4 columns (5
                // items) resets to 0.
                if (index > 0 && cb.Properties.Items.Count - 1 >= index) cb.SelectedIndex = index;
                else if (index == -1 && cb.Tag != null) cb.SelectedIndex = (int)cb.Tag;
                else cb.SelectedIndex = 0;
                // Calling the colour handler directly recolours the combo for the selection chosen
                // here.
                cbID_EditValueChanged(cb, EventArgs.Empty);
            }
                
        }

        /// <summary>
        /// One handler shared by every mapping combo: light red for unmapped (index 0 or none),
        /// light green for a mapped column.
        /// </summary>
        private void cbID_EditValueChanged(object sender, EventArgs e)
        {
            if (((ComboBoxEdit)sender).SelectedIndex <= 0)
                ((ComboBoxEdit)sender).BackColor = Color.FromArgb(255, 230, 230);
            else ((ComboBoxEdit)sender).BackColor = Color.FromArgb(230, 255, 230);
        }

        /// <summary>
        /// The duplicate-check criteria and the duplicate action are enabled only while duplicate
        /// checking is on. LoadData calls this directly, so the enabled state matches even when
        /// setting Checked raised no change event.
        /// </summary>
        private void ceCheckDuplicity_CheckedChanged(object sender, EventArgs e)
        {
            ceByID.Enabled = ceByIC.Enabled = ceByRC.Enabled = cbSkipType.Enabled = ceCheckDuplicity.Checked;
        }

        /// <summary>
        /// When duplicate checking is on, validates that at least one criterion is chosen and that
        /// each chosen criterion's column is mapped on the mapping page.
        /// </summary>
        private void wpImportSettings_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            if (e.Direction == Direction.Backward)
            {
                e.Valid = true;
                return;
            }
            if (ceCheckDuplicity.Checked && !ceByIC.Checked && !ceByID.Checked && !ceByRC.Checked)
            {
                e.Valid = false;
                e.ErrorText =
                    "Zvolte alespoň jednu z možností, podle kterých se bude ověřovat existence subjektu v databázi IR Monitoru.";
            }
            else if (ceCheckDuplicity.Checked)
            {
                // The three checks run in sequence and each overwrites ErrorText. When several
                // fail, the last one (RC, then IC, then ID) is the message shown.
                if (ceByID.Checked && cbID.SelectedIndex <= 0)
                {
                    e.Valid = false;
                    e.ErrorText =
                        "Nelze ověřovat existenci subjektu podle identifikátoru informačního systému, protože tento sloupec není vybrán pro import dat. Vraťte se na předchozí stránku a vyberte pole ID pro import.";
                }
                if (ceByIC.Checked && cbIC.SelectedIndex <= 0)
                {
                    e.Valid = false;
                    e.ErrorText =
                        "Nelze ověřovat existenci subjektu podle IČ, protože tento sloupec není vybrán pro import dat. Vraťte se na předchozí stránku a vyberte pole IČ pro import.";
                }
                if (ceByRC.Checked && cbRC.SelectedIndex <= 0)
                {
                    e.Valid = false;
                    e.ErrorText =
                        "Nelze ověřovat existenci subjektu podle rodného čísla, protože tento sloupec není vybrán pro import dat. Vraťte se na předchozí stránku a vyberte pole RČ pro import.";
                }
            }
        }

        /// <summary>
        /// Requires at least one of twelve subject fields to be mapped. cbKod, cbKodOJ and
        /// cbNazevOJ are not part of this check, so mapping only those still fails validation.
        /// </summary>
        private void wpColumnMapping_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            if (e.Direction == Direction.Backward)
            {
                e.Valid = true;
                return;
            }
            if (cbIC.SelectedIndex <= 0 && cbID.SelectedIndex <= 0 && cbDIC.SelectedIndex <= 0 && cbRC.SelectedIndex <= 0 && cbJmeno.SelectedIndex <= 0 && cbNazev.SelectedIndex <= 0 && cbDatumNarozeni.SelectedIndex <= 0 && cbUlice.SelectedIndex <= 0 && cbCP.SelectedIndex <= 0 && cbMesto.SelectedIndex <= 0 && cbPSC.SelectedIndex <= 0 && cbStat.SelectedIndex <= 0)
            {
                e.Valid = false;
                e.ErrorText =
                    "Vyberte alespoň některé sloupce pro import hodnot. Čím více informací o subjektu bude IR Monitor znát, tím lepších výsledků ověření dosáhnete.";
            }
        }

        /// <summary>
        /// Fills the controls from the ImportModuleSettings record with key oid and returns early,
        /// leaving defaults, when no record exists. Changes made to objects here are never
        /// committed, because the object space is disposed without CommitChanges.
        /// </summary>
        public void LoadData()
        {
            using (var os = ApplicationCore.ApplicationCore.Instance.CreateObjectSpace())
            {
                ImportModuleSettings im = os.GetObjectByKey<ImportModuleSettings>(oid);
                if (im == null) return;
                teNazev.Text = im.Nazev;
                memPopis.Text = im.Popis;
                // Setting the source index first means the provider settings loaded below belong
                // to the source the wizard will show.
                rgDataSource.SelectedIndex = im.AktivniProvider;
                cbSkipType.SelectedIndex = im.DuplicitaAkce;
                ceCheckDuplicity.Checked = im.OverovatDuplicitu;
                // Called after setting Checked so the dependent controls are enabled or disabled
                // even when the value did not change.
                ceCheckDuplicity_CheckedChanged(ceCheckDuplicity, EventArgs.Empty);
                ceByID.Checked = im.OverovatDuplicituID;
                ceByIC.Checked = im.OverovatDuplicituIC;
                ceByRC.Checked = im.OverovatDuplicituRC;
                ceDeleteAllSubjects.Checked = im.SmazatSubjekty;
                // Only the settings row for the active provider is loaded; rows saved for other
                // providers stay in the record but are not shown.
                var ips = im.ProviderSettings.Where(a => a.ProviderID == im.AktivniProvider).FirstOrDefault();
                if (ips == null) return;
                switch (im.AktivniProvider)
                {
                    case 0: // mssql
                        ceMSSQLIntegratedSecurity.Checked = ips.IntegratedSecurity;
                        ceMSSQLIntegratedSecurity_CheckedChanged(ceMSSQLIntegratedSecurity, EventArgs.Empty);
                        teMSSQLServerName.Text = ips.ServerName;
                        teMSSQLDbName.Text = ips.DbName;
                        teMSSQLUid.Text = ips.Uid;
                        teMSSQLPwd.Text = ips.Pwd;
                        break;
                    case 1: // access
                        teAccessDbName.Text = ips.DbName;
                        teAccessPassword.Text = ips.Pwd;
                        break;
                    case 2: // firebird
                        ips.IntegratedSecurity = false;
                        teFirebirdServerName.Text = ips.ServerName;
                        teFirebirdDbName.Text = ips.DbName;
                        teFirebirdUid.Text = ips.Uid;
                        teFirebirdPwd.Text = ips.Pwd;
                        teFirebirdCharset.Text = ips.Charset;
                        break;
                    case 3: // mysql
                        teMySQLServerName.Text = ips.ServerName;
                        teMySQLDbName.Text = ips.DbName;
                        teMySQLUid.Text = ips.Uid;
                        teMySQLPwd.Text = ips.Pwd;
                        break;
                    case 4: // sqlite
                        teSQLiteDbName.Text = ips.DbName;
                        teSQLitePwd.Text = ips.Pwd;
                        break;
                    case 5: // ora
                        teOracleServerName.Text = ips.ServerName;
                        teOracleUid.Text = ips.Uid;
                        teOraclePwd.Text = ips.Pwd;
                        break;
                    case 6: // excel
                        teExcelNazevSouboru.Text = ips.XlsSoubor;
                        ceExcelPrvniRadek.Checked = ips.XlsPrvniRadek;
                        teExcelSeparator.Text = ips.XlsSeparator;
                        // The encoding is restored by selecting the saved item, which must match
                        // an entry in the encoding combo.
                        ceExcelKodovani.SelectedItem = ips.XlsEncoding;
                        break;
                }
                // Saved mapping indexes go into Tag rather than SelectedIndex, because the combos
                // are still empty. SetComboBoxValues applies a Tag the first time a combo is
                // filled while it has no selection.
                cbID.Tag = ips.IdIndex;
                cbIC.Tag = ips.IcIndex;
                cbDIC.Tag = ips.DicIndex;
                cbRC.Tag = ips.RcIndex;
                cbJmeno.Tag = ips.JmenoIndex;
                cbNazev.Tag = ips.NazevIndex;
                cbDatumNarozeni.Tag = ips.DatumNarozeniIndex;
                cbUlice.Tag = ips.UliceIndex;
                cbCP.Tag = ips.CpIndex;
                cbMesto.Tag = ips.MestoIndex;
                cbPSC.Tag = ips.PscIndex;
                cbStat.Tag = ips.StatIndex;
                cbKod.Tag = ips.SubjektKodIndex;
                cbKodOJ.Tag = ips.OjKodIndex;
                cbNazevOJ.Tag = ips.OjNazevIndex;
                if (ips.ProviderID == 0)
                {
                    // The saved table and view names are stored in the list boxes' Tag; no list
                    // item is selected here.
                    lbMSSQLTables.Tag = ips.TableName;
                    lbMSSQLViews.Tag = ips.ViewName;
                    meMSSQLSQL.Text = ips.Sql;
                }
                else
                {
                    meSQLQuery.Text = ips.Sql;
                }
                cbMSSQLDataSource.SelectedIndex = ips.DataSourceType;
            }
        }

        /// <summary>
        /// Writes the wizard's state into the record with key oid, creating the record if none
        /// exists, and commits it through a new object space. It then sets DialogResult to OK.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            using (var os = ApplicationCore.ApplicationCore.Instance.CreateObjectSpace())
            {
                ImportModuleSettings im = os.GetObjectByKey<ImportModuleSettings>(oid);
                if (im == null) im = os.CreateObject<ImportModuleSettings>();
                im.KonfiguraceDokoncena = true;
                im.Nazev = teNazev.Text.Trim();
                im.Popis = memPopis.Text.Trim();
                im.DuplicitaAkce = cbSkipType.SelectedIndex;
                im.OverovatDuplicitu = ceCheckDuplicity.Checked;
                im.OverovatDuplicituIC = ceByIC.Checked;
                im.OverovatDuplicituID = ceByID.Checked;
                im.OverovatDuplicituRC = ceByRC.Checked;
                im.SmazatSubjekty = ceDeleteAllSubjects.Checked;
                im.AktivniProvider = rgDataSource.SelectedIndex;
                // Each provider keeps its own settings row, found by ProviderID. Switching sources
                // adds a new row instead of overwriting another provider's saved values.
                ImportModuleProviderSettings ips = im.ProviderSettings.Where(a => a.ProviderID == rgDataSource.SelectedIndex).FirstOrDefault();
                if (ips == null)
                {
                    ips = os.CreateObject<ImportModuleProviderSettings>();
                    im.ProviderSettings.Add(ips);
                }
                ips.ProviderID = rgDataSource.SelectedIndex;
                // Only MS SQL keeps a table, view or SQL choice. For example, MySQL (source 3)
                // always stores DataSourceTypeEnum.Sql whatever cbMSSQLDataSource shows.
                ips.DataSourceType = rgDataSource.SelectedIndex == 0 ? cbMSSQLDataSource.SelectedIndex : (int)DataSourceTypeEnum.Sql;
                // The table and view names are stripped of <b> markup in the same way as in
                // GetSqlQuery. A selected list item is a precondition, enforced by the MS SQL
                // settings page.
                ips.TableName = rgDataSource.SelectedIndex == 0 && cbMSSQLDataSource.SelectedIndex == 0
                                    ? lbMSSQLTables.SelectedValue.ToString().Replace("<b>", string.Empty).Replace("</b>", string.Empty)
                                    : string.Empty;
                ips.ViewName = rgDataSource.SelectedIndex == 0 && cbMSSQLDataSource.SelectedIndex == 1
                                   ? lbMSSQLViews.SelectedValue.ToString().Replace("<b>", string.Empty).Replace("</b>", string.Empty)
                                   : string.Empty;
                // The connection string is stored alongside the separate fields for every source,
                // including the text file.
                ips.ConnectionString = GetConnectionString();
                switch (rgDataSource.SelectedIndex)
                {
                    case 0: // mssql
                        ips.IntegratedSecurity = ceMSSQLIntegratedSecurity.Checked;
                        ips.ServerName = teMSSQLServerName.Text.Trim();
                        ips.DbName = teMSSQLDbName.Text.Trim();
                        ips.Uid = teMSSQLUid.Text.Trim();
                        // Passwords are stored as typed, without Trim, unlike names and user ids.
                        ips.Pwd = teMSSQLPwd.Text;
                        ips.Charset = string.Empty;
                        break;
                    case 1: // access
                        ips.IntegratedSecurity = false;
                        ips.ServerName = string.Empty;
                        ips.DbName = teAccessDbName.Text.Trim();
                        ips.Uid = string.Empty;
                        ips.Pwd = teAccessPassword.Text;
                        ips.Charset = string.Empty;
                        break;
                    case 2: // firebird
                        ips.IntegratedSecurity = false;
                        ips.ServerName = teFirebirdServerName.Text.Trim();
                        ips.DbName = teFirebirdDbName.Text.Trim();
                        ips.Uid = teFirebirdUid.Text.Trim();
                        ips.Pwd = teFirebirdPwd.Text;
                        ips.Charset = teFirebirdCharset.Text;
                        break;
                    case 3: // mysql
                        ips.IntegratedSecurity = false;
                        ips.ServerName = teMySQLServerName.Text.Trim();
                        ips.DbName = teMySQLDbName.Text.Trim();
                        ips.Uid = teMySQLUid.Text.Trim();
                        ips.Pwd = teMySQLPwd.Text;
                        ips.Charset = string.Empty;
                        break;
                    case 4: // sqlite
                        ips.IntegratedSecurity = false;
                        ips.ServerName = string.Empty;
                        ips.DbName = teSQLiteDbName.Text.Trim();
                        ips.Uid = string.Empty;
                        ips.Pwd = teSQLitePwd.Text;
                        ips.Charset = string.Empty;
                        break;
                    case 5: // ora
                        ips.IntegratedSecurity = false;
                        ips.ServerName = teOracleServerName.Text.Trim();
                        ips.DbName = string.Empty;
                        ips.Uid = teOracleUid.Text.Trim();
                        ips.Pwd = teOraclePwd.Text;
                        ips.Charset = string.Empty;
                        break;
                    case 6: // excel
                        // The text-file case sets only the file fields; the server, database,
                        // user, password and charset fields keep whatever the row held before.
                        ips.XlsSoubor = teExcelNazevSouboru.Text.Trim();
                        ips.XlsPrvniRadek = ceExcelPrvniRadek.Checked;
                        ips.XlsSeparator = teExcelSeparator.Text;
                        ips.XlsEncoding = ceExcelKodovani.Text;
                        break;
                }
                // Non-MS SQL sources store the query page text. MS SQL stores its own SQL only for
                // source kind 2, and an empty string for table and view sources.
                if (rgDataSource.SelectedIndex > 0)
                    ips.Sql = meSQLQuery.Text.Trim();
                else if (cbMSSQLDataSource.SelectedIndex == 2)
                    ips.Sql = meMSSQLSQL.Text.Trim();
                else ips.Sql = string.Empty;
                // Mapping indexes are stored as combo indexes, where 0 means not imported and k
                // means preview column k-1. LoadData later puts these values back through each
                // combo's Tag.
                ips.IdIndex = cbID.SelectedIndex;
                ips.IcIndex = cbIC.SelectedIndex;
                ips.DicIndex = cbDIC.SelectedIndex;
                ips.RcIndex = cbRC.SelectedIndex;
                ips.JmenoIndex = cbJmeno.SelectedIndex;
                ips.NazevIndex = cbNazev.SelectedIndex;
                ips.DatumNarozeniIndex = cbDatumNarozeni.SelectedIndex;
                ips.UliceIndex = cbUlice.SelectedIndex;
                ips.CpIndex = cbCP.SelectedIndex;
                ips.MestoIndex = cbMesto.SelectedIndex;
                ips.PscIndex = cbPSC.SelectedIndex;
                ips.StatIndex = cbStat.SelectedIndex;
                ips.SubjektKodIndex = cbKod.SelectedIndex;
                ips.OjKodIndex = cbKodOJ.SelectedIndex;
                ips.OjNazevIndex = cbNazevOJ.SelectedIndex;
                // Save queues the record in the object space, and CommitChanges then writes all
                // pending changes, including a newly created provider settings row.
                im.Save();
                os.CommitChanges();
            }
            DialogResult = DialogResult.OK;
        }

        private void wizardControl1_CancelClick(object sender, CancelEventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void wpName_PageValidating(object sender, WizardPageValidatingEventArgs e)
        {
            e.Valid = true;
            // Only a forward move needs a name; whitespace alone counts as empty.
            if (e.Direction == Direction.Forward && teNazev.Text.Trim() == string.Empty)
            {
                e.Valid = false;
                e.ErrorText = "Zadejte název importu";
            }
        }

        /// <summary>
        /// Disposes the designer's component container together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
