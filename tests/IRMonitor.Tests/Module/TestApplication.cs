/*
 * Builds one WinApplication per instance over its own temporary SQLite file and acts as its splash
 * screen, collecting each text shown during setup. The constructor finishes Setup before
 * publishing the application as ApplicationCore.Instance. Dispose works in reverse: it clears
 * Instance, disposes the application, then deletes the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Win;
using IRMonitor.Module;

namespace IRMonitor.Tests.Module
{
    /// <summary>
    /// The program's application over a fresh database file: IRMonitorModule and the modules given set up (tables and
    /// updaters), registered as ApplicationCore.Instance, with a splash that records its texts.
    /// </summary>
    internal sealed class TestApplication : IDisposable, ISplashScreen
    {
        public readonly List<string> SplashTexts = new List<string>();
        /// <summary>
        /// A new GUID in the name keeps each instance's database apart from every other.
        /// </summary>
        public readonly string DatabaseFile = Path.Combine(Path.GetTempPath(), "irm-test-" + Guid.NewGuid().ToString("N") + ".db");
        public readonly WinApplication Application = new WinApplication();

        public TestApplication(params ModuleBase[] modules)
        {
            Application.ConnectionString = "XpoProvider=SQLite;Data Source=" + DatabaseFile;
            Application.Modules.Add(new IRMonitorModule());
            Application.Modules.AddRange(modules);
            Application.SplashScreen = this;
            Application.Setup();
            ApplicationCore.ApplicationCore.Instance = Application;
        }

        public void Start() { }

        public void Stop() { }

        public void SetDisplayText(string displayText)
        {
            SplashTexts.Add(displayText);
        }

        public ObjectSpace CreateObjectSpace()
        {
            // The cast lets tests reach the XPO Session for raw SQL.
            return (ObjectSpace)Application.CreateObjectSpace();
        }

        public void Dispose()
        {
            ApplicationCore.ApplicationCore.Instance = null;
            Application.Dispose();
            File.Delete(DatabaseFile);
        }
    }
}
