using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevExpress.Persistent.Base;
using IRMonitor.Module.Win.CustomForms;

namespace IRMonitor.Win
{
	static class Program
	{
		/// <summary>
		/// Setup (úvodní okno, databáze), akce po startu, ověření licence, kontrola nové verze, nabídka importu
		/// z původní aplikace ISIR a hlavní okno. Bez platné licence a s nepodporovanou nebo právě staženou verzí
		/// program končí (import se nenabídne).
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			ApplicationCore.ApplicationCore.LogFileName = Tracing.LogFileName =
				Path.Combine(ApplicationCore.ApplicationCore.DataDirectory, "IRMonitor.log");
			TorvoVan.LS.Client.ProductInfo.ProductCode = "IRM";

			IRMonitorWindowsFormsApplication winApplication = new IRMonitorWindowsFormsApplication();
			ConnectionStringSettings connection = ConfigurationManager.ConnectionStrings["ConnectionString"];
			winApplication.ConnectionString =
				connection.ConnectionString.Replace("|DataDirectory|", ApplicationCore.ApplicationCore.DataDirectory);
			ApplicationCore.ApplicationCore.ConnectionType = connection.ProviderName;
			winApplication.SplashScreen = new CustomSplashForm();
			ApplicationCore.ApplicationCore.Instance = winApplication;

			try
			{
				winApplication.Setup();
				StartupActions();

				if (!IRMLicenceHelper.HandleLicence())
					return;

				switch (IRMUpdateHelper.HandleUpdate())
				{
					case IRMUpdateHelper.UpdateHelperResult.VersionNotSupported:
						return;

					case IRMUpdateHelper.UpdateHelperResult.NewVersionDownloaded:
						RunUpdate(IRMUpdateHelper.DownloadedFileName);
						return;
				}

				IRMStartupActions.ImportZeStareVerze();
				winApplication.Start();
			}
			catch (Exception e)
			{
				winApplication.HandleException(e);
			}
		}

		/// <summary>
		/// Po Setup, před licencí: značky činností z minulého běhu pryč (dřív, než se spustí kontrola subjektů nebo
		/// aktualizace dat), skripty a dumpy z datové složky (před CheckSettings, které z nich plní nastavení kontroly
		/// a razítka synchronizace), nová nastavení (ta pak licence omezí) a proxy pro kontrolu nové verze.
		/// </summary>
		internal static void StartupActions()
		{
			IRMStartupActions.ClearSubjectCheckerModuleActivity();
			IRMStartupActions.DatabaseUpdate();
			IRMStartupActions.CheckSettings();
			IRMStartupActions.SyncSettings();
		}

		/// <summary>
		/// Stejně jako odkaz na novou verzi na nástěnce: stažený setup spustí, jinak předá soubor
		/// aktualizéru, a zavře všechny běžící IR Monitory.
		/// </summary>
		private static void RunUpdate(string url)
		{
			if (url.EndsWith(".exe", StringComparison.CurrentCultureIgnoreCase))
				Process.Start(url);
			else
				Process.Start(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "TorvoVan.US.Updater.exe"),
					string.Format("\"{0}\"", url.Replace("\"", string.Empty)));
			ApplicationCore.ApplicationCore.KillAllIRMProcesses(true);
		}
	}
}
