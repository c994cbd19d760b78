using System.Threading;
using System.Windows.Forms;

namespace IRMonitor.EAC
{
	public class Notifier
	{
		private static NotifyIcon notifyIcon;
		private static SynchronizationContext context;

		public static void CreateInstance(NotifyIcon ni)
		{
			notifyIcon = ni;
			context = SynchronizationContext.Current ?? new SynchronizationContext();
		}

		public static void ShowBaloon(int timeout, string tipTitle, string tipText, ToolTipIcon tipIcon)
		{
			// IRMBridge vola z vlakna na pozadi; ikona patri vlaknu, ktere ji vytvorilo.
			context.Post(delegate { notifyIcon.ShowBalloonTip(timeout, tipTitle, tipText, tipIcon); }, null);
		}
	}
}
