/*
 * Implements IExternalApplication by inspecting the window tree of a desktop application through
 * Win32 calls. IsApplicationRunning finds the main window by title and class and caches its
 * handle. GetState then searches that window for a static label "IČ" and the edit field holding
 * the value. The controller calls IsApplicationRunning before GetState on every tick, which this
 * caching relies on. An overlay form, created lazily, is positioned through SetFormState and
 * forwards its symbol clicks.
 */
using System;
using System.Linq;
using Components.Win32;
using System.Windows.Forms;
using System.Drawing;
using IRMonitor.EAC;

namespace IRMonitor.EAC.Pohoda
{
	public class Pohoda : IExternalApplication
	{
		private PohodaICForm icForm;
		private IntPtr mainWindowHandle;
		private string mainWindowClassName;
		private const string POHODA_CLASS_ID = "Afx:400000:8:10003:0:";
		private const string POHODA_2012_CLASS_ID = "Afx:";

		#region IExternalApplication Members

		public string ApplicationName
		{
			get { return "Stormware Pohoda 2011"; }
		}

		public bool IsApplicationRunning
		{
			get
			{
				// The first matching top-level window is taken; its handle and class are cached
				// for GetState.
				EnumWindows.UnManagedMethods.Window[] result = EnumWindows.UnManagedMethods.Find(0, "POHODA ", POHODA_2012_CLASS_ID);

				if (result.Length == 0)
					return false;
				else
				{
					mainWindowHandle = new IntPtr(result[0].Handle);
					mainWindowClassName = result[0].Class;
					return true;
				}
			}
		}
		
		public ExternalApplicationCallResult GetState()
		{
			ExternalApplicationCallResult result = new ExternalApplicationCallResult();

			IntPtr viewHandle = EnumWindowsItem.UnManagedMethods.FindWindowEx(mainWindowHandle, IntPtr.Zero, "MDIClient", null);

			bool menuHandleRectIntersectsWithCursor = false;
			// While the cursor is over the menu toolbar the search is skipped and the result has
			// no Item, which the controller treats as the field being gone.
			IntPtr controlBarHandle = EnumWindowsItem.UnManagedMethods.FindWindowEx(mainWindowHandle, IntPtr.Zero, "AfxControlBar42", "Menu");
			if (controlBarHandle != IntPtr.Zero)
			{
				IntPtr menuHandle = EnumWindowsItem.UnManagedMethods.FindWindowEx(controlBarHandle, IntPtr.Zero, "BCGToolBar:400000:8:10003:10", "Menu");
				Components.Win32.EnumWindowsItem item = new EnumWindowsItem(menuHandle);
				menuHandleRectIntersectsWithCursor = item.Rect.Contains(Cursor.Position);
			}
			
			if (!menuHandleRectIntersectsWithCursor)
			{
				IntPtr viewHandle2 = EnumWindowsItem.UnManagedMethods.FindWindowEx(viewHandle, IntPtr.Zero, "AfxFrameOrView42", null);

				// The view may have either window class, so both are tried in turn.
				if (viewHandle2 == IntPtr.Zero)
					viewHandle2 = EnumWindowsItem.UnManagedMethods.FindWindowEx(viewHandle, IntPtr.Zero, "AfxFrameOrView100", null);

				if (viewHandle2 != IntPtr.Zero)
				{
					//výhodné použít EnumWindow, jelikož tam lze jednoduše zjistit hodnoty Y: její rozsahy lze poté využít
					Components.Win32.EnumWindows ew = new EnumWindows();
					ew.GetWindows(viewHandle2, "Edit;Static");
					for (int i = 0; i <= ew.Items.Count - 1; i++)
					{
						// The Edit directly after the label in enumeration order is preferred;
						// otherwise any Edit whose top-left corner lies in a band beside the label
						// is taken. Example: a label at (100, 200) with height 15 gives X 100 to
						// 100099 and Y 195 to 219, so an Edit at (180, 203) matches.
						if (ew.Items[i].ClassName == "Static" && ew.Items[i].Text == "IČ")
						{
							if (i + 1 < ew.Items.Count && ew.Items[i + 1].ClassName == "Edit")
							{
								result.Item = ew.Items[i + 1];
								result.ElementMainWindowHandle = viewHandle;
								// The field counts as visible only when the main window is in the
								// foreground and the field itself is visible.
								result.WindowVisible = EnumWindowsItem.UnManagedMethods.GetForegroundWindow() == mainWindowHandle && new EnumWindowsItem(ew.Items[i + 1].Handle).Visible;
								return result;
							}
							else
							{
								for (int j = 0; j <= ew.Items.Count - 1; j++)
								{
									if (ew.Items[j].ClassName == "Edit")
									{
										if (PointInRect(new Rectangle(ew.Items[i].Location.X, ew.Items[i].Location.Y - 5, 100000, ew.Items[i].Rect.Height + 10), ew.Items[j].Location))
										{
											result.Item = ew.Items[j];
											result.ElementMainWindowHandle = viewHandle;
											result.WindowVisible = EnumWindowsItem.UnManagedMethods.GetForegroundWindow() == mainWindowHandle && new EnumWindowsItem(ew.Items[j].Handle).Visible;
											
											return result;
										}
									}
								}
							}
						}
					}
				}
			}

			// No field found: Item stays null.
			result.WindowVisible = false;
			
			return result;
		}

		#endregion


		/// <summary>
		/// Created on first access and subscribed once, so clicks come from a single form instance.
		/// </summary>
		public PohodaICForm ICForm
		{
			get
			{
				if (icForm == null)
				{
					icForm = new PohodaICForm();
					icForm.OnSymbolClicked += new EventHandler(icForm_OnSymbolClicked);
				}
				return icForm;
			}
		}

		void icForm_OnSymbolClicked(object sender, EventArgs e)
		{
			if (SymbolClicked != null)
				SymbolClicked(this, EventArgs.Empty);
		}

		/// <summary>
		/// Calling this creates the form if it does not exist yet.
		/// </summary>
		public void SetFormState(ExternalApplicationController.FormState state, Rectangle rect)
		{
			ICForm.SetFormState(state, rect);
		}

		private static bool PointInRect(Rectangle rect, Point point)
		{
			return rect.Contains(point);
		}

		#region IExternalApplication Members


		public event EventHandler SymbolClicked;

		#endregion
	}
}
