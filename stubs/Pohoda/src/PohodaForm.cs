// Stand-in for the accounting program POHODA, whose window 009 (Pohoda.cs) reads: a plain form with the
// title, window classes and the "IČ" label and edit box that Pohoda.cs looks for. On X11 a window's class
// is its WM_CLASS and its text its _NET_WM_NAME (see stubs/Components.Win32); Mono's Windows Forms sets
// neither class nor an edit box's typed text, so this form sets them on its controls' outer X windows.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Pohoda.Stub
{
	public class PohodaForm : Form
	{
		public readonly Panel Agenda = new Panel();
		public readonly TextBox Ic = new TextBox();

		public PohodaForm()
		{
			Text = "POHODA 2012 - Adresář";
			StartPosition = FormStartPosition.Manual;
			Location = new Point(20, 20);
			Size = new Size(520, 300);

			Panel menuBar = new Panel { Dock = DockStyle.Top, Height = 26 };
			Label menu = new Label { Dock = DockStyle.Fill, Text = "Soubor   Úpravy   Záznam   Agenda   Nápověda", TextAlign = ContentAlignment.MiddleLeft };
			menuBar.Controls.Add(menu);
			Panel mdiClient = new Panel { Dock = DockStyle.Fill, BackColor = Color.SlateGray };
			Agenda.SetBounds(10, 10, 480, 200);
			Agenda.BackColor = SystemColors.Control;
			mdiClient.Controls.Add(Agenda);
			Controls.Add(mdiClient);
			Controls.Add(menuBar);

			int y = 15;
			foreach (string name in new[] { "Firma", "IČ", "DIČ" })
			{
				Label label = new Label { Text = name, Location = new Point(15, y + 3), AutoSize = true };
				TextBox edit = name == "IČ" ? Ic : new TextBox();
				edit.SetBounds(80, y, name == "Firma" ? 380 : 120, 20);
				Agenda.Controls.Add(label);
				Agenda.Controls.Add(edit);
				y += 30;
			}

			Load += delegate
			{
				SetWindow(this, "Afx:400000:8:10003:0:0", null);
				SetWindow(menuBar, "AfxControlBar42", "Menu");
				SetWindow(menu, "BCGToolBar:400000:8:10003:10", "Menu");
				SetWindow(mdiClient, "MDIClient", null);
				SetWindow(Agenda, "AfxFrameOrView42", null);
				foreach (Control c in Agenda.Controls)
				{
					SetWindow(c, c is TextBox ? "Edit" : "Static", c.Text);
					c.TextChanged += delegate { SetWindow(c, null, c.Text); };
				}
			};
		}

		[STAThread]
		static void Main()
		{
			Application.Run(new PohodaForm());
		}

		#region X11
		[StructLayout(LayoutKind.Sequential)]
		private struct XClassHint { public string res_name; public string res_class; }

		[DllImport("libX11")] private static extern IntPtr XOpenDisplay(IntPtr name);
		[DllImport("libX11")] private static extern int XQueryTree(IntPtr display, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
		[DllImport("libX11")] private static extern int XFree(IntPtr data);
		[DllImport("libX11")] private static extern int XSetClassHint(IntPtr display, IntPtr w, ref XClassHint hint);
		[DllImport("libX11")] private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
		[DllImport("libX11")] private static extern int XChangeProperty(IntPtr display, IntPtr w, IntPtr property, IntPtr type, int format, int mode, byte[] data, int count);
		[DllImport("libX11")] private static extern int XFlush(IntPtr display);

		private static IntPtr display;

		/// <summary>Sets the class (when given) and the text of the control's outer X window (the parent of its Handle).</summary>
		private static void SetWindow(Control control, string className, string text)
		{
			if (display == IntPtr.Zero)
				display = XOpenDisplay(IntPtr.Zero);
			IntPtr root, window, children;
			int count;
			XQueryTree(display, control.Handle, out root, out window, out children, out count);
			if (children != IntPtr.Zero)
				XFree(children);
			if (className != null)
			{
				XClassHint hint = new XClassHint { res_name = className, res_class = className };
				XSetClassHint(display, window, ref hint);
			}
			if (text != null)
			{
				byte[] bytes = Encoding.UTF8.GetBytes(text);
				XChangeProperty(display, window, XInternAtom(display, "_NET_WM_NAME", false), XInternAtom(display, "UTF8_STRING", false), 8, 0, bytes, bytes.Length);
			}
			XFlush(display);
		}
		#endregion
	}
}
