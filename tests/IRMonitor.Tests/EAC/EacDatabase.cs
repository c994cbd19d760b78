using System;
using System.IO;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

namespace IRMonitor.Tests.EAC
{
    /// <summary>
    /// A fresh database opened as the EAC program opens the program's database: the default data layer.
    /// </summary>
    internal sealed class EacDatabase : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "irm-eac-" + Guid.NewGuid().ToString("N") + ".db");

        public EacDatabase()
        {
            XpoDefault.DataLayer = XpoDefault.GetDataLayer("XpoProvider=SQLite;Data Source=" + file, AutoCreateOption.DatabaseAndSchema);
        }

        public void Dispose()
        {
            XpoDefault.DataLayer.Dispose();
            XpoDefault.DataLayer = null;
            File.Delete(file);
        }
    }
}
