/*
 * Checks for a newer application version while the splash screen stays responsive, and reports the
 * outcome through UpdateHelperResult. HandleUpdate first fills the product info with the
 * application code, the assembly version and the licence edition code. It then runs
 * VersionInfoHelper.CheckNewVersion on a BackgroundWorker and decides from ApplicationVersionInfo
 * whether to show NewVersionForm, which writes DownloadedFileName through its ref parameter.
 */
using System;
using System.Linq;
using TorvoVan.US.Client.Helpers;
using System.ComponentModel;

namespace IRMonitor.Win
{
	internal class IRMUpdateHelper
	{
		/// <summary>
		/// Reset to empty at the start of every HandleUpdate call, so it keeps a value only when
		/// NewVersionForm set one during that call.
		/// </summary>
		public static string DownloadedFileName;

		public enum UpdateHelperResult
		{
			NoNewVersionAvailable,
			NewVersionButSkipped,
			NewVersionDownloaded,
			VersionNotSupported
		}

		public static UpdateHelperResult HandleUpdate()
		{
			DownloadedFileName = string.Empty;

			TorvoVan.US.Client.ProductInfo.ApplicationCode = "IRM";
			TorvoVan.US.Client.ProductInfo.ApplicationVersion = typeof(IRMUpdateHelper).Assembly.GetName().Version;
			TorvoVan.US.Client.ProductInfo.EdiceCode = TorvoVan.LS.Client.Helpers.ClientLicenseHelper.ProduktEdice.Kod;

			IRMonitor.ApplicationCore.ApplicationCore.Instance.SplashScreen.SetDisplayText(
				"Ověřování nové verze...");
			(IRMonitor.ApplicationCore.ApplicationCore.Instance.SplashScreen
				as IRMonitor.Module.Win.CustomForms.CustomSplashForm).ShowWaitImage();

			BackgroundWorker bw = new BackgroundWorker();
			bw.DoWork += new DoWorkEventHandler(bw_DoWork);
			bw.RunWorkerAsync();

			// The same polling wait as the licence check: the UI thread pumps messages every 20 ms
			// until CheckNewVersion returns.
			while (bw.IsBusy)
			{
				System.Threading.Thread.Sleep(20);
				System.Windows.Forms.Application.DoEvents();
			}

			// Missing version info, or a Code of 501, is treated as no new version.
			if (VersionInfoHelper.ApplicationVersionInfo == null
				|| VersionInfoHelper.ApplicationVersionInfo.Code == 501)
				return UpdateHelperResult.NoNewVersionAvailable;

			using (var os = IRMonitor.ApplicationCore.ApplicationCore.Instance.CreateObjectSpace())
			{
				// A version whose Aktivni flag is off cannot keep running. If the user does not
				// download a new version, an error is shown and VersionNotSupported is returned.
				if (!VersionInfoHelper.ApplicationVersionInfo.VersionInfo.Aktivni)
				{
					if (!TorvoVan.US.Client.CustomForms.NewVersionForm.ShowNewVersionForm(ref DownloadedFileName))
					{
						DevExpress.XtraEditors.XtraMessageBox.Show(
							"Tato verze aplikace již nadále není podporována a není možné ji používat. Prosím nainstalujte si novou verzi, která opravuje kritické problémy a přidává nové funkce. Děkujeme.",
							"Nepodporovaná verze",
							System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Error
							);
						return UpdateHelperResult.VersionNotSupported;
					}

					return UpdateHelperResult.NewVersionDownloaded;
				}

				if (VersionInfoHelper.ApplicationVersionInfo.VersionInfo.NovaVerze)
				{
					IRMonitor.Module.BusinessObjects.ApplicationSettings appSettings =
						os.GetObjects<IRMonitor.Module.BusinessObjects.ApplicationSettings>().FirstOrDefault();

					if (appSettings == null)
						appSettings = os.CreateObject<IRMonitor.Module.BusinessObjects.ApplicationSettings>();

					// The offer appears once per new version number, because the number is stored
					// in ApplicationSettings before the form is shown. A later start with the same
					// NovaVerzeVersion skips the form and returns NoNewVersionAvailable.
					if (appSettings.NovaVerzeCislo
						!= VersionInfoHelper.ApplicationVersionInfo.VersionInfo.NovaVerzeVersion.ToString())
					{
						appSettings.NovaVerzeCislo =
							VersionInfoHelper.ApplicationVersionInfo.VersionInfo.NovaVerzeVersion.ToString();
						appSettings.Save();
						os.CommitChanges();

						if (!TorvoVan.US.Client.CustomForms.NewVersionForm.ShowNewVersionForm(ref DownloadedFileName))
							return UpdateHelperResult.NewVersionButSkipped;
						else
							return UpdateHelperResult.NewVersionDownloaded;
					}
				}
			}

			return UpdateHelperResult.NoNewVersionAvailable;
		}

		private static void bw_DoWork(object sender, DoWorkEventArgs e)
		{
			VersionInfoHelper.CheckNewVersion();
		}
	}
}
