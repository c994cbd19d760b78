using System;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using IRMonitor.Module.BusinessObjects;

namespace IRMonitor.EAC.Client
{
	static class Program
	{
		/// <summary>
		/// Podpurna aplikace IR Monitoru: nastaveni z databaze programu (EACSettings, jejichz moduly IRMLicenceHelper
		/// vypina podle licence); bez zapnuteho sledovani programu POHODA neni co delat.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			XpoDefault.ConnectionString = ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString
				.Replace("|DataDirectory|", ApplicationCore.ApplicationCore.DataDirectory);

			EACSettings settings;
			using (UnitOfWork uow = new UnitOfWork())
				settings = new XPCollection<EACSettings>(uow).FirstOrDefault();
			if (settings == null || !settings.PohodaAktivni)
				return;

			Application.Run(new EACClient(settings));
		}
	}
}
