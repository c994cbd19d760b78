using System.Windows.Forms;

namespace IRMonitor.EAC
{
	public class Notifier
	{
		private static NotifyIcon notifyIcon;

		public static void CreateInstance(NotifyIcon ni)
		{
			notifyIcon = ni;
		}

		public static void ShowBaloon(int timeout, string tipTitle, string tipText, ToolTipIcon tipIcon)
		{
			notifyIcon.ShowBalloonTip(timeout, tipTitle, tipText, tipIcon);
		}
	}
}
