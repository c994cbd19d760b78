// Stand-in for XAF modules (ModuleBase, ModuleUpdater and the standard modules the program requires). A
// module exports the persistent classes of its assembly and finds the ModuleUpdater classes there.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.ExpressApp.Updating;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;

namespace DevExpress.ExpressApp
{
    public class ModuleBase : Component
    {
        readonly List<Type> requiredModuleTypes = new List<Type>();
        readonly List<Type> additionalExportedTypes = new List<Type>();

        public List<Type> RequiredModuleTypes { get { return requiredModuleTypes; } }
        public List<Type> AdditionalExportedTypes { get { return additionalExportedTypes; } }
        /// <summary>Name of the embedded model differences resource (views and layouts for the UI host).</summary>
        public string ModelDifferenceResourceName { get; set; }
        public XafApplication Application { get; private set; }
        public string Name { get { return GetType().FullName; } }
        public Version Version { get { return GetType().Assembly.GetName().Version; } }

        public virtual void Setup(XafApplication application)
        {
            Application = application;
        }

        /// <summary>The persistent classes of the module's assembly and the additionally exported types.</summary>
        public virtual IEnumerable<Type> GetExportedTypes()
        {
            var own = GetType().Assembly.GetTypes().Where(t => typeof(XPBaseObject).IsAssignableFrom(t) && XPClassInfo.GetClassInfo(t).IsPersistent);
            return own.Concat(AdditionalExportedTypes).Distinct();
        }

        /// <summary>Every ModuleUpdater of the module's assembly, created with (objectSpace, versionFromDB).</summary>
        public virtual IEnumerable<ModuleUpdater> GetModuleUpdaters(IObjectSpace objectSpace, Version versionFromDB)
        {
            return GetType().Assembly.GetTypes()
                .Where(t => typeof(ModuleUpdater).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(new[] { typeof(IObjectSpace), typeof(Version) }) != null)
                .Select(t => (ModuleUpdater)Activator.CreateInstance(t, objectSpace, versionFromDB))
                .ToList();
        }
    }

    public class ModuleList : List<ModuleBase>
    {
        public ModuleBase FindModule(Type moduleType)
        {
            return this.FirstOrDefault(m => m.GetType() == moduleType);
        }
    }
}

namespace DevExpress.ExpressApp.Updating
{
    /// <summary>Seeds or converts data when the database is created or a module's version changes.</summary>
    public class ModuleUpdater
    {
        public ModuleUpdater(IObjectSpace objectSpace, Version currentDBVersion)
        {
            ObjectSpace = objectSpace;
            CurrentDBVersion = currentDBVersion;
        }

        protected IObjectSpace ObjectSpace { get; private set; }
        protected Version CurrentDBVersion { get; private set; }

        public virtual void UpdateDatabaseBeforeUpdateSchema() { }
        public virtual void UpdateDatabaseAfterUpdateSchema() { }
    }
}

namespace DevExpress.ExpressApp.SystemModule
{
    public class SystemModule : ModuleBase { }
}

namespace DevExpress.ExpressApp.Objects
{
    public class BusinessClassLibraryCustomizationModule : ModuleBase { }
}

namespace DevExpress.ExpressApp.ConditionalAppearance
{
    public class ConditionalAppearanceModule : ModuleBase { }
}

namespace DevExpress.ExpressApp.Reports.Win
{
    public class ReportsWindowsFormsModule : ModuleBase { }
}
