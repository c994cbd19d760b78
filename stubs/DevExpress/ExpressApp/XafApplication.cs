// Stand-in for the XAF application core, without windows: modules (with the modules they require), the
// database named by ConnectionString (tables of the exported classes created or completed, module updaters
// run when the database is new or a module's version changed), object spaces, the splash screen and the log (started here). A UI
// host derives from it (WinApplication) and adds the windows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace DevExpress.ExpressApp
{
    /// <summary>The start-up splash: shown from Setup until the main window appears, telling what the program is doing.</summary>
    public interface ISplashScreen
    {
        void Start();
        void Stop();
        void SetDisplayText(string displayText);
    }

    public abstract partial class XafApplication : Component
    {
        readonly ModuleList modules = new ModuleList();

        public ModuleList Modules { get { return modules; } }
        public string ApplicationName { get; set; }
        public string ConnectionString { get; set; }
        public ISplashScreen SplashScreen { get; set; }
        public IDataLayer DataLayer { get; protected set; }
        public IList<Type> ExportedTypes { get; private set; }

        /// <summary>Loads the required modules, opens the database and brings it up to date.</summary>
        public virtual void Setup()
        {
            // The log starts with the application, so it is there before anything is logged.
            DevExpress.Persistent.Base.Tracing.Tracer.LogSeparator("Application startup");
            if (SplashScreen != null)
                SplashScreen.Start();
            foreach (ModuleBase module in modules.ToList())
                AddRequiredModules(module);
            foreach (ModuleBase module in modules)
                module.Setup(this);
            ExportedTypes = modules.SelectMany(m => m.GetExportedTypes()).Distinct().ToList();
            if (DataLayer == null)
                DataLayer = CreateDataLayer();
            UpdateDatabase();
        }

        void AddRequiredModules(ModuleBase module)
        {
            foreach (Type required in module.RequiredModuleTypes)
                if (modules.FindModule(required) == null)
                {
                    var instance = (ModuleBase)Activator.CreateInstance(required);
                    modules.Insert(modules.IndexOf(module), instance);
                    AddRequiredModules(instance);
                }
        }

        protected virtual IDataLayer CreateDataLayer()
        {
            return XpoDefault.GetDataLayer(ConnectionString, AutoCreateOption.DatabaseAndSchema);
        }

        public virtual IObjectSpace CreateObjectSpace()
        {
            return new ObjectSpace(new UnitOfWork(DataLayer));
        }

        /// <summary>Creates the missing tables and columns; runs the module updaters when the database is
        /// new or a module version differs from the one stored in ModuleInfo.</summary>
        protected virtual void UpdateDatabase()
        {
            SqliteDataStore store = DataLayer.DataStore;
            store.Execute("CREATE TABLE IF NOT EXISTS ModuleInfo (Name TEXT PRIMARY KEY, Version TEXT)");
            var stored = modules.ToDictionary(m => m, m => store.Select("SELECT Version FROM ModuleInfo WHERE Name = @p0", m.Name).Select(r => new Version((string)r[0])).FirstOrDefault());
            bool update = modules.Any(m => stored[m] == null || stored[m] != m.Version);
            var updaters = new List<KeyValuePair<IObjectSpace, List<Updating.ModuleUpdater>>>();
            if (update)
                foreach (ModuleBase module in modules)
                {
                    IObjectSpace os = CreateObjectSpace();
                    var list = module.GetModuleUpdaters(os, stored[module] ?? new Version(0, 0, 0, 0)).ToList();
                    list.ForEach(u => u.UpdateDatabaseBeforeUpdateSchema());
                    updaters.Add(new KeyValuePair<IObjectSpace, List<Updating.ModuleUpdater>>(os, list));
                }
            foreach (Type type in ExportedTypes)
                store.UpdateSchema(XPClassInfo.GetClassInfo(type));
            foreach (var pair in updaters)
            {
                pair.Value.ForEach(u => u.UpdateDatabaseAfterUpdateSchema());
                pair.Key.CommitChanges();
                pair.Key.Dispose();
            }
            if (update)
                foreach (ModuleBase module in modules)
                    store.Execute("INSERT OR REPLACE INTO ModuleInfo (Name, Version) VALUES (@p0, @p1)", module.Name, module.Version.ToString());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && DataLayer != null)
            {
                DataLayer.Dispose();
                DataLayer = null;
            }
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.ExpressApp.Win
{
    /// <summary>The Windows Forms application; its windows are added by the UI host.</summary>
    public partial class WinApplication : XafApplication
    {
    }
}
