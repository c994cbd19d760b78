using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace IRMonitor.Tests.Clients
{
    /// <summary>
    /// Spusti stubs/Services (Services.Stubs.exe) jako podrizeny proces na volnem portu 127.0.0.1.
    /// </summary>
    public sealed class StandInServices : IDisposable
    {
        private readonly Process process;
        private readonly SynchronizationContext context = SynchronizationContext.Current;

        public int Port { get; private set; }

        public StandInServices(string dataFolder)
        {
            // Okna testu nesmi na jeho vlakno instalovat kontext WinForms: Mono posila zpravy kontextu vlaknu, ktere
            // vytvorilo prvni ovladac procesu, a to v testech zpravy nezpracovava; pokracovani volani sluzeb
            // (HttpWebRequest) a dokonceni BackgroundWorkeru by pak nedosla.
            SynchronizationContext.SetSynchronizationContext(null);

            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            string bin = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
            ProcessStartInfo psi = new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"", Path.Combine(bin, "Services.Stubs.exe"), Port, dataFolder));
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            process = Process.Start(psi);
            // prvni radek vypise az po spusteni naslouchani
            process.StandardOutput.ReadLine();
            // vlastni vlakno: cteni roury by jinak blokovalo vlakno fondu, ktere potrebuje WCF
            new Thread(() => process.StandardOutput.BaseStream.CopyTo(Stream.Null)) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            if (Port == 0)
                return;
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit();
            process.Dispose();
            Port = 0;
            SynchronizationContext.SetSynchronizationContext(context);
        }
    }
}
