// Stand-in for the window library Components.Win32 that 009 (Pohoda.cs) calls: the windows are the X11
// windows of this display (libX11). A window here is an X window that carries WM_CLASS (its class name);
// its text is _NET_WM_NAME (or WM_NAME). X windows without WM_CLASS (the inner windows that Mono's
// Windows Forms adds to each control, window manager frames) are looked through, so a window's children
// are its nearest descendants with a class.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

namespace Components.Win32
{
	internal static class X11
	{
		[StructLayout(LayoutKind.Sequential)]
		private struct XClassHint { public IntPtr res_name; public IntPtr res_class; }

		[StructLayout(LayoutKind.Sequential)]
		private struct XWindowAttributes
		{
			public int x, y, width, height, border_width, depth;
			public IntPtr visual, root;
			public int c_class, bit_gravity, win_gravity, backing_store;
			public IntPtr backing_planes, backing_pixel;
			public int save_under;
			public IntPtr colormap;
			public int map_installed, map_state;
			public IntPtr all_event_masks, your_event_mask, do_not_propagate_mask;
			public int override_redirect;
			public IntPtr screen;
		}

		[DllImport("libX11")] private static extern IntPtr XOpenDisplay(IntPtr name);
		[DllImport("libX11")] private static extern IntPtr XDefaultRootWindow(IntPtr display);
		[DllImport("libX11")] private static extern int XQueryTree(IntPtr display, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
		[DllImport("libX11")] private static extern int XGetClassHint(IntPtr display, IntPtr w, ref XClassHint hint);
		[DllImport("libX11")] private static extern int XFetchName(IntPtr display, IntPtr w, out IntPtr name);
		[DllImport("libX11")] private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
		[DllImport("libX11")] private static extern int XGetWindowProperty(IntPtr display, IntPtr w, IntPtr property, IntPtr offset, IntPtr length, bool delete, IntPtr type,
			out IntPtr actualType, out int actualFormat, out IntPtr items, out IntPtr bytesAfter, out IntPtr prop);
		[DllImport("libX11")] private static extern int XGetWindowAttributes(IntPtr display, IntPtr w, out XWindowAttributes attributes);
		[DllImport("libX11")] private static extern bool XTranslateCoordinates(IntPtr display, IntPtr src, IntPtr dest, int x, int y, out int destX, out int destY, out IntPtr child);
		[DllImport("libX11")] private static extern bool XQueryPointer(IntPtr display, IntPtr w, out IntPtr root, out IntPtr child, out int rootX, out int rootY, out int x, out int y, out int mask);
		[DllImport("libX11")] private static extern int XFree(IntPtr data);
		[DllImport("libX11")] private static extern int XSetErrorHandler(ErrorHandler handler);

		private delegate int ErrorHandler(IntPtr display, IntPtr error);
		// A window may vanish between two calls; its errors are ignored (the calls then fail and report nothing).
		private static readonly ErrorHandler ignoreErrors = delegate { return 0; };
		private static IntPtr display;

		public static IntPtr Display
		{
			get
			{
				if (display == IntPtr.Zero)
				{
					display = XOpenDisplay(IntPtr.Zero);
					if (display == IntPtr.Zero)
						throw new InvalidOperationException("Nelze otevřít displej X11 (proměnná DISPLAY).");
					XSetErrorHandler(ignoreErrors);
				}
				return display;
			}
		}

		public static IntPtr Root
		{
			get { return XDefaultRootWindow(Display); }
		}

		private static IntPtr[] XChildren(IntPtr w, out IntPtr parent)
		{
			IntPtr root, children;
			int count;
			parent = IntPtr.Zero;
			if (XQueryTree(Display, w, out root, out parent, out children, out count) == 0)
				return new IntPtr[0];
			IntPtr[] result = new IntPtr[count];
			if (count > 0)
			{
				Marshal.Copy(children, result, 0, count);
				XFree(children);
			}
			return result;
		}

		public static IntPtr Parent(IntPtr w)
		{
			IntPtr parent;
			XChildren(w, out parent);
			return parent;
		}

		/// <summary>The nearest descendants with a class (all of them when deep), topmost first as in Windows.</summary>
		public static List<IntPtr> Children(IntPtr w, bool deep)
		{
			List<IntPtr> result = new List<IntPtr>();
			IntPtr parent;
			IntPtr[] children = XChildren(w, out parent);
			Array.Reverse(children);
			foreach (IntPtr child in children)
			{
				bool window = ClassName(child) != null;
				if (window)
					result.Add(child);
				if (!window || deep)
					result.AddRange(Children(child, deep));
			}
			return result;
		}

		public static string ClassName(IntPtr w)
		{
			XClassHint hint = new XClassHint();
			if (XGetClassHint(Display, w, ref hint) == 0)
				return null;
			string result = Marshal.PtrToStringAnsi(hint.res_class);
			XFree(hint.res_name);
			XFree(hint.res_class);
			return result;
		}

		public static string Text(IntPtr w)
		{
			int length;
			IntPtr prop = Property(w, "_NET_WM_NAME", out length);
			if (prop == IntPtr.Zero)
			{
				if (length == 0 && XFetchName(Display, w, out prop) != 0)
				{
					string name = Marshal.PtrToStringAnsi(prop);
					XFree(prop);
					return name;
				}
				return String.Empty;
			}
			byte[] bytes = new byte[length];
			Marshal.Copy(prop, bytes, 0, length);
			XFree(prop);
			return Encoding.UTF8.GetString(bytes);
		}

		/// <summary>The property's data, or IntPtr.Zero when it is missing (items 0) or empty (items -1).</summary>
		private static IntPtr Property(IntPtr w, string name, out int items)
		{
			IntPtr type, count, after, prop;
			int format;
			items = 0;
			if (XGetWindowProperty(Display, w, XInternAtom(Display, name, false), IntPtr.Zero, new IntPtr(4096), false, IntPtr.Zero,
				out type, out format, out count, out after, out prop) != 0 || type == IntPtr.Zero)
				return IntPtr.Zero;
			items = (int)count;
			if (items == 0)
			{
				items = -1;
				if (prop != IntPtr.Zero)
					XFree(prop);
				return IntPtr.Zero;
			}
			return prop;
		}

		/// <summary>The window's rectangle on the screen.</summary>
		public static Rectangle Rect(IntPtr w)
		{
			XWindowAttributes a;
			int x, y;
			IntPtr child;
			if (XGetWindowAttributes(Display, w, out a) == 0 || !XTranslateCoordinates(Display, w, Root, 0, 0, out x, out y, out child))
				return Rectangle.Empty;
			return new Rectangle(x, y, a.width, a.height);
		}

		/// <summary>Mapped, with all its ancestors (IsViewable).</summary>
		public static bool Visible(IntPtr w)
		{
			XWindowAttributes a;
			return XGetWindowAttributes(Display, w, out a) != 0 && a.map_state == 2;
		}

		/// <summary>
		/// The window manager's active window; without a window manager (Mono then keeps no X input focus of its
		/// own) the window under the pointer. Given as its outermost window with a class.
		/// </summary>
		public static IntPtr Foreground()
		{
			int items;
			IntPtr w = Property(Root, "_NET_ACTIVE_WINDOW", out items);
			if (w != IntPtr.Zero)
			{
				IntPtr active = Marshal.ReadIntPtr(w);
				XFree(w);
				w = active;
			}
			else
			{
				IntPtr root;
				int rx, ry, x, y, mask;
				XQueryPointer(Display, Root, out root, out w, out rx, out ry, out x, out y, out mask);
			}
			IntPtr result = w;
			for (IntPtr p = w; p != IntPtr.Zero && p != Root; p = Parent(p))
			{
				if (ClassName(p) != null)
					result = p;
			}
			return result;
		}
	}
}
