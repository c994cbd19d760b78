/*
 * Shows a notification-area icon and checks the IČ shown in the watched external program. Each IČ
 * reported by the controller starts a check on the checker, and may also be passed to the bridge.
 * The result is turned into a FormState and shown in the overlay next to the IČ field. Three
 * fields decide what the overlay shows: formState, rect and active. ShowState combines them on
 * every change and hides the overlay while the watched window is inactive.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IRMonitor.Module.BusinessObjects;
using FormState = IRMonitor.EAC.ExternalApplicationController.FormState;

namespace IRMonitor.EAC.Client
{
	/// <summary>
	/// Ikona v oznamovaci oblasti, sledovani pole IC v programu POHODA, kontrola zobrazeneho IC v insolvencnim rejstriku
	/// (SubjectCheckerLite) s vysledkem v prekryvnem okne a vkladani IC do sledovanych subjektu (IRMBridge).
	/// </summary>
	class EACClient : ApplicationContext
	{
		private readonly Form synchronizingForm = new Form();
		private readonly NotifyIcon notifyIcon = new NotifyIcon();
		private readonly SubjectCheckerLite checker = new SubjectCheckerLite();
		private readonly IRMBridge bridge;
		private readonly ExternalApplicationController controller;

		/// <summary>
		/// The state shown while the watched window is active. The overlay starts with EmptyIC
		/// until the first IČ arrives.
		/// </summary>
		private FormState formState = FormState.EmptyIC;
		/// <summary>
		/// The last rectangle reported by ElementMoved. The overlay is placed just to the right of
		/// it.
		/// </summary>
		private Rectangle rect;
		/// <summary>
		/// While false, ShowState sends Hidden whatever formState holds.
		/// </summary>
		private bool active;

		public EACClient(EACSettings settings)
		{
			// Casovac kontroleru vola obsluhy pres handle tohoto (neviditelneho) okna, tedy ve vlakne UI.
			IntPtr handle = synchronizingForm.Handle;
			notifyIcon.Icon = SystemIcons.Application;
			notifyIcon.Text = "IR Monitor - kontrola subjektů v ekonomickém systému";
			notifyIcon.ContextMenu = new ContextMenu(new[] { new MenuItem("Ukončit", delegate { ExitThread(); }) });
			notifyIcon.Visible = true;
			Notifier.CreateInstance(notifyIcon);

			if (settings.VkladatSubjektyDoAplikaceIRMonitor)
				bridge = new IRMBridge(settings.StahovatZARES, settings.VkladatDoIRMPokudNeniVARES);
			checker.CheckFinished += new EventHandler(checker_CheckFinished);

			controller = new ExternalApplicationController(synchronizingForm, new IRMonitor.EAC.Pohoda.Pohoda());
			controller.WindowShown += delegate(object sender, string windowType, string ic) { Check(ic); };
			controller.ICValueChanged += delegate(object sender, string ic) { Check(ic); };
			controller.ElementMoved += delegate(object sender, Rectangle r) { rect = r; ShowState(); };
			controller.WindowActivated += delegate { SetActive(true); };
			controller.WindowDeactivated += delegate { SetActive(false); };
			controller.WindowClosed += delegate { SetActive(false); };
			controller.ApplicationClosed += delegate { SetActive(false); };
			controller.SymbolClicked += delegate { ShowResult(); };
		}

		private void Check(string ic)
		{
			// StartCheck vycka na predchozi kontrolu; jeji vysledek se zobrazi jen dokud ceka (Working).
			if (ic == null || ic.Trim() == String.Empty)
			{
				// An empty or whitespace-only IČ starts no check and is not passed to the bridge.
				formState = FormState.EmptyIC;
				ShowState();
				return;
			}
			checker.StartCheck(ic);
			formState = FormState.Working;
			ShowState();
			if (bridge != null)
				bridge.AddIC(ic);
		}

		void checker_CheckFinished(object sender, EventArgs e)
		{
			// A finished check counts only while Working. If the IČ was cleared meanwhile and the
			// state is EmptyIC, the result is dropped.
			if (formState != FormState.Working)
				return;
			// Bez vysledku (chyba kontroly) neni co zobrazit.
			if (checker.Result == null)
				formState = FormState.Hidden;
			else
				formState = checker.Result.Count > 0 ? FormState.FoundInIR : FormState.NotFoundInIR;
			ShowState();
		}

		private void SetActive(bool value)
		{
			active = value;
			ShowState();
		}

		private void ShowState()
		{
			controller.ExternalApplication.SetFormState(active ? formState : FormState.Hidden, rect);
		}

		private void ShowResult()
		{
			if (checker.Result != null)
				new VysledekForm(checker.Result).Show();
		}

		protected override void ExitThreadCore()
		{
			controller.Dispose();
			checker.Dispose();
			if (bridge != null)
				bridge.Dispose();
			// Hiding the icon removes it from the notification area before the thread exits.
			notifyIcon.Visible = false;
			base.ExitThreadCore();
		}
	}
}
