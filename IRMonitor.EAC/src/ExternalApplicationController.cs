/*
 * Polls an external application on a timer and turns differences between successive snapshots into
 * events: the application started or closed, and a tracked field shown, closed, activated,
 * deactivated, moved or changing its IC text. Each tick asks IExternalApplication whether the
 * application runs and, if so, for a GetState snapshot. It compares that snapshot with the
 * ExternalApplicationControllerState kept from the previous tick, raises events, then stores the
 * new values. The timer interval is retuned on each tick, from slow idle polling up to fast
 * polling while the field moves. Ticks run on the form's thread, and Dispose stops them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace IRMonitor.EAC
{
	public class ExternalApplicationController : IDisposable
	{
		public event EventHandler SymbolClicked;

		private IExternalApplication externalApplication;

		/// <summary>
		/// Its interval is the polling rate; timer_Elapsed switches it among the constants below
		/// depending on what the tick saw.
		/// </summary>
		System.Timers.Timer timer;
		private const int IDLE_TIMER = 2500;
		private const int APP_RUNNING_TIMER = 500;
		private const int WINDOW_VISIBLE_TIMER = 150;
		private const int WINDOW_MOVE_TIMER = 20;
		/// <summary>
		/// After the last detected move, fast WINDOW_MOVE_TIMER polling is kept for this many
		/// seconds before dropping to WINDOW_VISIBLE_TIMER.
		/// </summary>
		private const double RESET_TIMER_SECONDS = 1.5;

		public event EventHandler ApplicationClosed;
		public event EventHandler ApplicationStarted;
		public event EventHandler WindowClosed;
		public event EventHandler WindowActivated;
		public event EventHandler WindowDeactivated;
		public event OnWindowShown WindowShown;
		public event OnICValueChanged ICValueChanged;
		public event OnElementMoved ElementMoved;

		public delegate void OnElementMoved(object sender, Rectangle rect);
		public delegate void OnICValueChanged(object sender, string IC);
		public delegate void OnWindowShown(object sender, string windowType, string IC);

		// No field has been seen before the first tick.
		private ExternalApplicationControllerState state = new ExternalApplicationControllerState() { ElementType = String.Empty };

		/// <summary>
		/// Polling starts at 50 ms, so the first state check follows almost at once;
		/// SynchronizingObject makes Elapsed run on the form's UI thread, so event handlers may
		/// touch controls.
		/// </summary>
		public ExternalApplicationController(Form form, IExternalApplication externalApplication)
		{
			this.externalApplication = externalApplication;
			externalApplication.SymbolClicked += new EventHandler(externalApplication_SymbolClicked);

			timer = new System.Timers.Timer(50);
			timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
			timer.SynchronizingObject = form;
			timer.Start();
		}

		void externalApplication_SymbolClicked(object sender, EventArgs e)
		{
			if (SymbolClicked != null)
				SymbolClicked(this, e);
		}

		public IExternalApplication ExternalApplication
		{
			get
			{
				return externalApplication;
			}
		}


		void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// A tick queued to the form before Dispose comes after it.
			if (timer == null)
				return;
			// IsApplicationRunning is null on the first tick, so exactly one of ApplicationClosed
			// or ApplicationStarted is raised then; afterwards only transitions raise them.
			if (!externalApplication.IsApplicationRunning)
			{
				if (state.IsApplicationRunning == null || state.IsApplicationRunning != false)
				{
					if (ApplicationClosed != null)
						ApplicationClosed(this, EventArgs.Empty);
				}
				state.IsApplicationRunning = false;
				timer.Interval = IDLE_TIMER;

				// Clearing the field snapshot means that, once the application reappears, the
				// first field found counts as newly shown and moved.
				state.ElementType = String.Empty;
				state.IC = String.Empty;
				state.ElementPosition = Rectangle.Empty;
				state.IsWindowActivated = null;
			}
			else
			{
				if (state.IsApplicationRunning == null || state.IsApplicationRunning == false)
				{
					if (ApplicationStarted != null)
						ApplicationStarted(this, EventArgs.Empty);
				}
				state.IsApplicationRunning = true;

				// An Item of null means no field was found; 500 ms polling then continues while
				// the application is up.
				ExternalApplicationCallResult result = externalApplication.GetState();
				if (result.Item == null)
				{
					timer.Interval = APP_RUNNING_TIMER;

					if (state.ElementType != String.Empty)
					{
						if (WindowClosed != null)
							WindowClosed(this, EventArgs.Empty);
					}
					state.ElementType = String.Empty;
					state.IC = String.Empty;
					state.ElementPosition = Rectangle.Empty;
					state.IsWindowActivated = null;
				}
				else
				{
					if (state.ElementType != result.ElementType)
					{
						if (state.ElementType != String.Empty)
						{
							if (WindowClosed != null)
								WindowClosed(this, EventArgs.Empty);
						}

						if (WindowShown != null)
						{
							// state.IC is set before the comparison further down, so
							// ICValueChanged is not raised for the IC announced by WindowShown;
							// without a WindowShown subscriber state.IC keeps the old value and
							// ICValueChanged reports the new one instead.
							state.IC = result.Item.Text;
							WindowShown(this, result.ElementType, state.IC);
						}
					}
					// A null IsWindowActivated means unknown, so the first snapshot after a reset
					// always raises WindowActivated or WindowDeactivated.
					if (state.IsWindowActivated == null || state.IsWindowActivated.Value != result.WindowVisible)
					{
						if (result.WindowVisible)
						{
							if (WindowActivated != null)
								WindowActivated(this, EventArgs.Empty);
						}
						else if (WindowDeactivated != null)
						{
							WindowDeactivated(this, EventArgs.Empty);
						}
						state.IsWindowActivated = result.WindowVisible;
					}
					
					if (state.IC != result.Item.Text)
					{
						if (ICValueChanged != null)
							ICValueChanged(this, result.Item.Text);
					}
					
					// ElementPosition starts as Rectangle.Empty, so a newly found field counts as
					// moved. Example: a move at time T sets 20 ms polling until T+1.5 s; each
					// further move pushes that deadline on, and the first still tick after it
					// switches to 150 ms.
					if (!state.ElementPosition.Equals(result.Item.Rect))
					{
						if (ElementMoved != null)
							ElementMoved(this, result.Item.Rect);
						timer.Interval = WINDOW_MOVE_TIMER;
						state.ResetTimerTimestamp = DateTime.Now.AddSeconds(RESET_TIMER_SECONDS);
					}
					else
					{
						if (timer.Interval != WINDOW_VISIBLE_TIMER && DateTime.Now > state.ResetTimerTimestamp)
						{
							timer.Interval = WINDOW_VISIBLE_TIMER;
						}
					}
						
					state.ElementType = result.ElementType;
					state.IC = result.Item.Text;
					state.ElementPosition = result.Item.Rect;
				}
			}
		}

		public enum FormState
		{
			Visible = 0,
			EmptyIC = 1,
			FoundInIR = 2,
			NotFoundInIR = 3,
			Hidden = 4,
			Working = 5
		}

		

		#region IDisposable Members

		/// <summary>
		/// A second call does nothing, because timer is already null.
		/// </summary>
		public void Dispose()
		{
			if (timer != null)
			{
				timer.Dispose();
				timer = null;
			}
		}

		#endregion
	}

	public class ExternalApplicationControllerState
	{
		/// <summary>
		/// Null means not yet observed since the last reset, which forces the next activation
		/// event.
		/// </summary>
		public bool? IsWindowActivated;
		
		public bool? IsApplicationRunning
		{
			get;
			set;
		}

		public string ElementType
		{
			get;
			set;
		}

		public string IC
		{
			get;
			set;
		}

		public Rectangle ElementPosition
		{
			get;
			set;
		}

		public DateTime ResetTimerTimestamp
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Snapshot returned by IExternalApplication.GetState; when Item is null the controller reads
	/// none of the other members.
	/// </summary>
	public class ExternalApplicationCallResult
	{
		private Components.Win32.EnumWindowsItem item;
		public Components.Win32.EnumWindowsItem Item
		{
			get { return item; }
			set { item = value; }
		}
		
		private string elementType;
		public string ElementType
		{
			get { return elementType; }
			set { elementType = value; }
		}

		private bool windowVisible;
		public bool WindowVisible
		{
			get { return windowVisible; }
			set { windowVisible = value; }
		}

		private IntPtr elementMainWindowHandle;
		public IntPtr ElementMainWindowHandle
		{
			get { return elementMainWindowHandle; }
			set { elementMainWindowHandle = value; }
		}
	}
}
