// Stand-in for the window library Components.Win32 that 009 (Pohoda.cs) calls, over the X11 windows of
// this display (see X11.cs): enumeration of top-level and child windows by class and text.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Components.Win32
{
	public class EnumWindows
	{
		private readonly List<EnumWindowsItem> items = new List<EnumWindowsItem>();

		public List<EnumWindowsItem> Items
		{
			get { return items; }
		}

		/// <summary>All windows under parent (at any depth) whose class is one of the ';'-separated names.</summary>
		public void GetWindows(IntPtr parent, string classNames)
		{
			string[] classes = classNames.Split(';');
			items.Clear();
			foreach (IntPtr w in X11.Children(parent, true))
			{
				EnumWindowsItem item = new EnumWindowsItem(w);
				if (classes.Contains(item.ClassName))
					items.Add(item);
			}
		}

		public static class UnManagedMethods
		{
			public class Window
			{
				public long Handle;
				public string Class;
			}

			/// <summary>The child windows of parent (0: the top-level windows) whose text and class begin as given.</summary>
			public static Window[] Find(int parent, string titlePrefix, string classPrefix)
			{
				return X11.Children(parent == 0 ? X11.Root : new IntPtr(parent), false)
					.Select(w => new EnumWindowsItem(w))
					.Where(i => i.Text.StartsWith(titlePrefix) && i.ClassName.StartsWith(classPrefix))
					.Select(i => new Window { Handle = i.Handle.ToInt64(), Class = i.ClassName })
					.ToArray();
			}
		}
	}
}
