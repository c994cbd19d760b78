/*
 * Checks, in order, the events that an ExternalApplicationController raises while it watches the
 * PohodaForm window of this process through IRMonitor.EAC.Pohoda.Pohoda. Each handler appends a
 * text to events. WaitFor pumps the message loop until an entry with the expected start appears,
 * then drops it along with everything before it, so each wait sees only later events. The test
 * drives the window by moving the mouse pointer, editing the IČ text box, moving the form and
 * disposing controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IRMonitor.EAC;
using Pohoda.Stub;
using Xunit;

namespace IRMonitor.Tests.EAC
{
    /// <summary>
    /// ExternalApplicationController over Pohoda, reading the stand-in POHODA window through the X11 window library.
    /// </summary>
    public class ExternalApplicationControllerTests : IDisposable
    {
        private readonly List<string> events = new List<string>();
        private readonly Form host = new Form();
        private readonly PohodaForm pohoda = new PohodaForm();
        private ExternalApplicationController controller;
        /// <summary>
        /// The last rectangle reported by ElementMoved, used to work out where the element should
        /// be after the form moves.
        /// </summary>
        private Rectangle field;

        public void Dispose()
        {
            controller.Dispose();
            pohoda.Dispose();
            host.Dispose();
        }

        /// <summary>Pumps the timer's calls until an event starting with e has come; drops it and those before it.</summary>
        private void WaitFor(string e)
        {
            // Gives up after 10 s; DoEvents lets the controller's timer calls run on this thread.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!events.Exists(x => x.StartsWith(e)) && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(events.Exists(x => x.StartsWith(e)), e + " in " + string.Join(", ", events));
            // FindIndex + 1 also removes the match: with [WindowActivated, ElementMoved x],
            // waiting for ElementMoved empties the list.
            events.RemoveRange(0, events.FindIndex(x => x.StartsWith(e)) + 1);
        }

        [Fact]
        public void Controller_FollowsTheIcFieldOfPohoda()
        {
            // Reading Handle creates the host's window before the controller receives the host.
            IntPtr handle = host.Handle;
            controller = new ExternalApplicationController(host, new IRMonitor.EAC.Pohoda.Pohoda());
            controller.ApplicationStarted += delegate { events.Add("ApplicationStarted"); };
            controller.ApplicationClosed += delegate { events.Add("ApplicationClosed"); };
            controller.WindowShown += delegate(object s, string type, string ic) { events.Add("WindowShown " + ic); };
            controller.WindowClosed += delegate { events.Add("WindowClosed"); };
            controller.WindowActivated += delegate { events.Add("WindowActivated"); };
            controller.WindowDeactivated += delegate { events.Add("WindowDeactivated"); };
            controller.ICValueChanged += delegate(object s, string ic) { events.Add("ICValueChanged " + ic); };
            controller.ElementMoved += delegate(object s, Rectangle r) { events.Add("ElementMoved " + r.Location); field = r; };
            // The form is not shown yet, so the controller first reports ApplicationClosed.
            WaitFor("ApplicationClosed");

            // Without a window manager the foreground window is the one under the pointer.
            pohoda.Ic.Text = "00012345";
            pohoda.Show();
            Cursor.Position = pohoda.Agenda.PointToScreen(new Point(5, pohoda.Agenda.Height - 5));
            WaitFor("WindowShown 00012345");
            WaitFor("WindowActivated");
            WaitFor("ElementMoved");

            pohoda.Ic.Text = "";
            // The trailing space makes this match the event for the emptied IČ.
            WaitFor("ICValueChanged ");
            Cursor.Position = new Point(pohoda.Right + 100, pohoda.Bottom + 100);
            WaitFor("WindowDeactivated");
            // Moving the form 30 px right should move the reported element by the same amount,
            // with Y unchanged.
            Point moved = new Point(field.X + 30, field.Y);
            pohoda.Left += 30;
            WaitFor("ElementMoved " + moved);
            // Disposing the Agenda control closes the watched window while the form stays open;
            // closing the form afterwards ends the application.
            pohoda.Agenda.Dispose();
            WaitFor("WindowClosed");
            pohoda.Close();
            WaitFor("ApplicationClosed");
        }
    }
}
