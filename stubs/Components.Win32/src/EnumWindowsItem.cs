// Stand-in for the window library Components.Win32 that 009 (Pohoda.cs) calls, over the X11 windows of
// this display (see X11.cs): one window's class, text, screen rectangle and visibility.
using System;
using System.Drawing;
using System.Linq;

namespace Components.Win32
{
	public class EnumWindowsItem
	{
		private readonly IntPtr handle;

		public EnumWindowsItem(IntPtr hWnd)
		{
			handle = hWnd;
		}

		public IntPtr Handle
		{
			get { return handle; }
		}

		public string ClassName
		{
			get { return X11.ClassName(handle) ?? String.Empty; }
		}

		public string Text
		{
			get { return X11.Text(handle); }
		}

		/// <summary>Screen coordinates.</summary>
		public Rectangle Rect
		{
			get { return X11.Rect(handle); }
		}

		public Point Location
		{
			get { return Rect.Location; }
		}

		public bool Visible
		{
			get { return X11.Visible(handle); }
		}

		public static class UnManagedMethods
		{
			/// <summary>The first child of parent (IntPtr.Zero: the top-level windows) after childAfter with the class and text given (null: any).</summary>
			public static IntPtr FindWindowEx(IntPtr parent, IntPtr childAfter, string className, string windowName)
			{
				return X11.Children(parent == IntPtr.Zero ? X11.Root : parent, false)
					.SkipWhile(w => childAfter != IntPtr.Zero && w != childAfter).Where(w => w != childAfter)
					.FirstOrDefault(w => (className == null || X11.ClassName(w) == className) && (windowName == null || X11.Text(w) == windowName));
			}

			public static IntPtr GetForegroundWindow()
			{
				return X11.Foreground();
			}
		}
	}
}
