using System;
using System.Drawing;

namespace IRMonitor.EAC
{
	/// <summary>
	/// Externi aplikace (ekonomicky system), kterou ExternalApplicationController sleduje, a jeji prekryvne okno u pole IC.
	/// </summary>
	public interface IExternalApplication
	{
		string ApplicationName { get; }

		bool IsApplicationRunning { get; }

		ExternalApplicationCallResult GetState();

		void SetFormState(ExternalApplicationController.FormState state, Rectangle rect);

		event EventHandler SymbolClicked;
	}
}
