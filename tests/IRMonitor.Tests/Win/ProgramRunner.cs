using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using IRMonitor.Win;

namespace IRMonitor.Tests.Win
{
    /// <summary>
    /// Posila dokonceni BackgroundWorkeru a jina Post/Send na vlakno, ktere kontext vytvorilo (Mono by je poslalo
    /// vlaknu, ktere jako prvni vytvorilo WindowsFormsSynchronizationContext, a to je u testu jine).
    /// </summary>
    internal sealed class UiThreadContext : SynchronizationContext, IDisposable
    {
        private readonly Control control = new Control();

        public UiThreadContext()
        {
            control.CreateControl();
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            control.BeginInvoke(d, state);
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (control.InvokeRequired) control.Invoke(d, state);
            else d(state);
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        public void Dispose()
        {
            control.Dispose();
        }
    }

    /// <summary>
    /// Program (IRMonitorWindowsFormsApplication, 005) nad novou databazi, spusteny (Setup, Start) na vlastnim vlakne UI
    /// s UiThreadContext, jako ApplicationCore.Instance; telo testu bezi, jakmile je hlavni okno otevrene, a hlavni okno
    /// se po nem zavre. Chyby, ktere by program ukazal uzivateli, se zaznamenaji. Licenci si test ulozi sam
    /// (ClientLicenseHelperTests.SaveLicence), program startuje az za jeji kontrolou.
    /// </summary>
    internal sealed class ProgramApplication : IRMonitorWindowsFormsApplication
    {
        public readonly List<string> Errors = new List<string>();
        public readonly string DatabaseFile = Path.Combine(Path.GetTempPath(), "irm-program-" + Guid.NewGuid().ToString("N") + ".db");

        public override void HandleException(Exception e)
        {
            Errors.Add(e.Message);
        }

        /// <summary>
        /// Verzi aplikace nastenka (012) bere ze vstupniho sestaveni, ktere domena testu nema; dostane ji spustenim
        /// neskodneho programu (zastupce serveru bez argumentu jen vypise navod).
        /// </summary>
        public static void SetEntryAssembly()
        {
            if (Assembly.GetEntryAssembly() == null)
                AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(Path.GetDirectoryName(new Uri(typeof(ProgramApplication).Assembly.CodeBase).LocalPath), "Services.Stubs.exe"));
        }

        /// <param name="beforeStart">Po Setup, pred Start (data v databazi, nastaveni).</param>
        public static void Run(Action<ProgramApplication> body, Action<ProgramApplication> beforeStart = null)
        {
            SetEntryAssembly();
            ExceptionDispatchInfo error = null;
            string databaseFile = null;
            Thread thread = new Thread(() =>
            {
                using (UiThreadContext context = new UiThreadContext())
                using (ProgramApplication application = new ProgramApplication())
                {
                    SynchronizationContext.SetSynchronizationContext(context);
                    databaseFile = application.DatabaseFile;
                    try
                    {
                        application.ConnectionString = "XpoProvider=SQLite;Data Source=" + databaseFile;
                        ApplicationCore.ApplicationCore.Instance = application;
                        application.Setup();
                        if (beforeStart != null) beforeStart(application);
                        EventHandler idle = null;
                        idle = delegate
                        {
                            // Idle prijde i z DoEvents behem startu (RefreshData nastenky); telo ceka, az je hlavni okno zobrazene
                            if (application.MainForm == null || !application.MainForm.Visible) return;
                            System.Windows.Forms.Application.Idle -= idle;
                            try { body(application); }
                            catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                            application.MainForm.Close();
                        };
                        System.Windows.Forms.Application.Idle += idle;
                        application.Start();
                    }
                    catch (Exception e)
                    {
                        if (error == null) error = ExceptionDispatchInfo.Capture(e);
                    }
                    finally
                    {
                        ApplicationCore.ApplicationCore.Instance = null;
                        SynchronizationContext.SetSynchronizationContext(null);
                    }
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (databaseFile != null) File.Delete(databaseFile);
            if (error != null) error.Throw();
        }

        /// <summary>Zpracuje zpravy okna, dokud podminka neplati (nejdele timeout sekund).</summary>
        public static bool WaitFor(Func<bool> condition, int timeout = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(timeout);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }
}
