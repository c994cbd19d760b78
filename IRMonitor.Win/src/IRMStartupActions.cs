/*
 * Startup routines for the Windows client: clearing leftover sync activity, copying proxy
 * settings, offering an import from an earlier installation, filling missing module settings and
 * synchronizer stamps, and running the data update. Most of them open their own object space from
 * ApplicationCore.Instance, change or create the first record of a settings type, call Save on it
 * and then CommitChanges. CheckSettings splits its work into four try blocks that send failures to
 * the DevExpress tracer, so a failing phase does not stop the later ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.ExpressApp;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using TorvoVan.LS.Client.Helpers;
using IRMonitor.DataDump.Client;
using IRMonitor.Module.Win.CustomForms;

namespace IRMonitor.Win
{
	internal class IRMStartupActions
	{
		/// <summary>
		/// Calls SubjectChecker.CleanSyncActivity and then deletes JournalSyncModuleActivity
		/// records one at a time, committing after each delete. The loop queries again after each
		/// commit and stops when none remain. An exception from either step is swallowed and ends
		/// the cleanup.
		/// </summary>
		public static void ClearSubjectCheckerModuleActivity()
		{
			try
			{
				IRMonitor.SubjectCheck.SubjectChecker.CleanSyncActivity();

				using (var os = IRMonitor.ApplicationCore.ApplicationCore.Instance.CreateObjectSpace())
				{
					while (os.GetObjects<IRMonitor.JournalSync.BusinessObjects.JournalSyncModuleActivity>().Any())
					{
						os.GetObjects<IRMonitor.JournalSync.BusinessObjects.JournalSyncModuleActivity>().First().Delete();
						os.CommitChanges();
					}
				}
			}
			catch
			{
				// ignore exceptions
			}
		}

		/// <summary>
		/// Copies the proxy settings from the ClientSettingsHelper of the imported LS helpers
		/// namespace into the first JournalSyncModuleProxySettings record, creating that record if
		/// none exists. From the record they are then copied into the US helpers'
		/// ClientSettingsHelper, which is saved.
		/// </summary>
		public static void SyncSettings()
		{
			using (var os = ApplicationCore.ApplicationCore.Instance.CreateObjectSpace())
			{
				var proxySettings =
					os.GetObjects<JournalSync.BusinessObjects.JournalSyncModuleProxySettings>().FirstOrDefault();

				if (proxySettings == null)
					proxySettings = os.CreateObject<JournalSync.BusinessObjects.JournalSyncModuleProxySettings>();

				// Any single difference, such as another Port, copies all six fields. The record
				// field is PouzitProxyServer, while both helpers use PouzivatProxyServer.
				if (proxySettings.Adresa != ClientSettingsHelper.ProxySettings.Adresa
					|| proxySettings.Domena != ClientSettingsHelper.ProxySettings.Domena
					|| proxySettings.Heslo != ClientSettingsHelper.ProxySettings.Heslo
					|| proxySettings.Jmeno != ClientSettingsHelper.ProxySettings.Jmeno
					|| proxySettings.Port != ClientSettingsHelper.ProxySettings.Port
					|| proxySettings.PouzitProxyServer != ClientSettingsHelper.ProxySettings.PouzivatProxyServer
					)
				{
					proxySettings.Adresa = ClientSettingsHelper.ProxySettings.Adresa;
					proxySettings.Domena = ClientSettingsHelper.ProxySettings.Domena;
					proxySettings.Heslo = ClientSettingsHelper.ProxySettings.Heslo;
					proxySettings.Jmeno = ClientSettingsHelper.ProxySettings.Jmeno;
					proxySettings.Port = ClientSettingsHelper.ProxySettings.Port;
					proxySettings.PouzitProxyServer = ClientSettingsHelper.ProxySettings.PouzivatProxyServer;

					proxySettings.Save();

					// The US helper is filled from the record that was just saved, so the database
					// and both helper classes end up holding the same values.
					TorvoVan.US.Client.Helpers.ClientSettingsHelper.ProxySettings.Adresa = proxySettings.Adresa;
					TorvoVan.US.Client.Helpers.ClientSettingsHelper.ProxySettings.Domena = proxySettings.Domena;
					TorvoVan.US.Client.Helpers.ClientSettingsHelper.ProxySettings.Heslo = proxySettings.Heslo;
					TorvoVan.US.Client.Helpers.ClientSettingsHelper.ProxySettings.Jmeno = proxySettings.Jmeno;
					TorvoVan.US.Client.Helpers.ClientSettingsHelper.ProxySettings.Port = proxySettings.Port;
					TorvoVan.US.Client.Helpers.ClientSettingsHelper.ProxySettings.PouzivatProxyServer = proxySettings.PouzitProxyServer;
					TorvoVan.US.Client.Helpers.ClientSettingsHelper.Save();
				}

				// Commits even when no field differed, which also stores a newly created record.
				os.CommitChanges();
			}
		}

		/// <summary>
		/// Shows the import form only when an earlier installation is found and its import has not
		/// yet been completed; both checks are made by ImportZeStareVerzeForm.
		/// </summary>
		public static void ImportZeStareVerze()
		{
			IRMonitor.ApplicationCore.ApplicationCore.Instance.SplashScreen.SetDisplayText(
				"Ověřování předchozí verze ISIR Monitor...");

			if (ImportZeStareVerzeForm.ExistujePuvodniVerze() && !ImportZeStareVerzeForm.ImportDokoncen())
			{
				ImportZeStareVerzeForm.ShowImportForm();
			}
		}

		/// <summary>
		/// Repairs settings in four phases that share one object space. The phases fill default
		/// lists for SubjectCheckModuleSettings, set a writable attachment folder for
		/// JournalSyncModuleSettings, and add starting stamps for the JournalSubjekt and
		/// JournalRizeni synchronizer records.
		/// </summary>
		public static void CheckSettings()
		{
			using (var os = IRMonitor.ApplicationCore.ApplicationCore.Instance.CreateObjectSpace())
			{
				var scSettings = os.GetObjects<SubjectCheck.BusinessObjects.SubjectCheckModuleSettings>().FirstOrDefault();

				try
				{
					if (scSettings == null)
						scSettings = os.CreateObject<SubjectCheck.BusinessObjects.SubjectCheckModuleSettings>();

					// Runs when either list is empty. TypyUdalosti is filled with all
					// JournalTypUdalosti records only when both lists are empty. StavyRizeni is
					// filled with all JournalStavRizeni records whenever it is empty. For example,
					// an empty TypyUdalosti next to a non-empty StavyRizeni leaves both lists
					// unchanged but still saves and commits.
					if (scSettings.TypyUdalosti.Count == 0 || scSettings.StavyRizeni.Count == 0)
					{
						if (scSettings.TypyUdalosti.Count == 0 && scSettings.StavyRizeni.Count == 0)
							scSettings.TypyUdalosti.AddRange(os.GetObjects<IRMonitor.Module.BusinessObjects.JournalTypUdalosti>().ToArray());

						if (scSettings.StavyRizeni.Count == 0)
							scSettings.StavyRizeni.AddRange(os.GetObjects<IRMonitor.Module.BusinessObjects.JournalStavRizeni>().ToArray());

						scSettings.Save();

						os.CommitChanges();
					}
				}
				catch (Exception exc)
				{
					// A failing phase is only logged, and the next phase still runs.
					DevExpress.Persistent.Base.Tracing.Tracer.LogSeparator("Check settings exception: Phase 1 - " + exc.ToString());
				}

				try
				{
					var jsSettings =
						os.GetObjects<IRMonitor.JournalSync.BusinessObjects.JournalSyncModuleSettings>().FirstOrDefault();

					if (jsSettings != null)
					{
						// When the stored attachment path is empty or not writable, the path
						// becomes the user's Personal (Documents) folder. Automatic attachment
						// naming is then switched on with a fixed name pattern.
						if (!WritePermCheck(jsSettings.CestaKPriloham))
						{
							jsSettings.CestaKPriloham = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
							jsSettings.AutomatickyNazevPrilohy = true;
							jsSettings.NazevPrilohy = "[SZ]_[ODD]_[UD]_[DAT]_IRMonitor";

							jsSettings.Save();

							os.CommitChanges();
						}
					}
				}
				catch (Exception exc)
				{
					DevExpress.Persistent.Base.Tracing.Tracer.LogSeparator("Check settings exception: Phase 2 - " + exc.ToString());
				}

				try
				{
					// Creates the JournalSubjekt stamp only if none exists. The stamp starts at
					// the newest Mod value in that table, or at 1 January 2000 when the query
					// returns null.
					var synchronizerRecordSync =
						os.GetObjects<IRMonitor.JournalSync.JournalSynchronizerStamp>(
							CriteriaOperator.Parse("TableName=?", "JournalSubjekt")
							).FirstOrDefault();

					if (synchronizerRecordSync == null)
					{
						synchronizerRecordSync = os.CreateObject<IRMonitor.JournalSync.JournalSynchronizerStamp>();

						// The raw SQL goes through the XPO Session, so os must be an ObjectSpace;
						// any other type throws here, and the phase ends in its catch.
						object scalarObject = ((ObjectSpace)os).Session.ExecuteScalar("SELECT MAX(Mod) FROM JournalSubjekt");

						if (scalarObject != null)
							synchronizerRecordSync.Stamp = (DateTime)scalarObject;
						else
							synchronizerRecordSync.Stamp = new DateTime(2000, 1, 1);

						synchronizerRecordSync.TableName = "JournalSubjekt";
						synchronizerRecordSync.Save();

						os.CommitChanges();
					}
				}
				catch (Exception exc)
				{
					DevExpress.Persistent.Base.Tracing.Tracer.LogSeparator("Check settings exception: Phase 3 - " + exc.ToString());
				}

				try
				{
					// Same steps as the previous phase, applied to the JournalRizeni table.
					var synchronizerRecordFlow =
						os.GetObjects<IRMonitor.JournalSync.JournalSynchronizerStamp>(
							CriteriaOperator.Parse("TableName=?", "JournalRizeni")
							).FirstOrDefault();

					if (synchronizerRecordFlow == null)
					{
						synchronizerRecordFlow = os.CreateObject<IRMonitor.JournalSync.JournalSynchronizerStamp>();

						object scalarObject = ((ObjectSpace)os).Session.ExecuteScalar("SELECT MAX(Mod) FROM JournalRizeni");

						if (scalarObject != null)
							synchronizerRecordFlow.Stamp = (DateTime)scalarObject;
						else
							synchronizerRecordFlow.Stamp = new DateTime(2000, 1, 1);

						synchronizerRecordFlow.TableName = "JournalRizeni";
						synchronizerRecordFlow.Save();

						os.CommitChanges();
					}
				}
				catch (Exception exc)
				{
					DevExpress.Persistent.Base.Tracing.Tracer.LogSeparator("Check settings exception: Phase 4 - " + exc.ToString());
				}
			}
		}

		/// <summary>
		/// Tests write access by writing a uniquely named .tmp file into dir and deleting it
		/// afterwards; the GUID name keeps the test from overwriting an existing file. Returns
		/// false for a null or empty path, or when the write throws, for example because the folder
		/// is missing or read-only. An exception from File.Delete is not caught here.
		/// </summary>
		private static bool WritePermCheck(string dir)
		{
			if (string.IsNullOrEmpty(dir)) return false;

			bool bResult = true;

			string fileName = System.IO.Path.Combine(dir, Guid.NewGuid().ToString() + ".tmp");

			try
			{
				System.IO.File.WriteAllText(fileName, "Write permission test");
			}
			catch
			{
				bResult = false;
			}

			if (System.IO.File.Exists(fileName))
				System.IO.File.Delete(fileName);

			return bResult;
		}

		/// <summary>
		/// Hands the data update to DataHelper.ProcessData from the DataDump client.
		/// </summary>
		public static void DatabaseUpdate()
		{
			DataHelper.ProcessData();
		}
	}
}
