using DevExpress.ExpressApp.Security;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Win;
using DevExpress.ExpressApp.Win.SystemModule;
using DevExpress.Persistent.BaseImpl;
using IRMonitor.Module;
using IRMonitor.Module.Authentication;
using IRMonitor.Module.Win;
using IRMonitor.Module.Win.ViewStrategy;

namespace IRMonitor.Win
{
	/// <summary>
	/// Aplikace IR Monitor: systémové moduly a moduly programu; uživatel se přihlásí bez dialogu jako
	/// správce, kterého zakládá Updater modulu IRMonitor.Module.
	/// </summary>
	public class IRMonitorWindowsFormsApplication : WinApplication
	{
		public IRMonitorWindowsFormsApplication()
		{
			ApplicationName = "IRMonitor";
			Modules.Add(new SystemModule());
			Modules.Add(new SystemWindowsFormsModule());
			Modules.Add(new IRMonitorModule());
			Modules.Add(new IRMonitorWindowsFormsModule());
			ShowViewStrategy = new IRMViewStrategy(this);

			NoPassAuthenticationModule authentication = new NoPassAuthenticationModule();
			authentication.DefaultUserName = "Administrator";
			authentication.DefaultPassword = "administrator";
			Security = new SecuritySimple(typeof(SimpleUser), authentication);
		}
	}
}
