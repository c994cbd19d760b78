using System;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using IRMonitor.Tests.Module;

namespace IRMonitor.Tests.EAC
{
    /// <summary>
    /// The program's database set up by the application, opened as the EAC program opens it: the default data layer.
    /// </summary>
    internal sealed class EacDatabase : IDisposable
    {
        public readonly TestApplication App = new TestApplication();

        public EacDatabase()
        {
            XpoDefault.DataLayer = XpoDefault.GetDataLayer(App.Application.ConnectionString, AutoCreateOption.DatabaseAndSchema);
        }

        public void Dispose()
        {
            XpoDefault.DataLayer.Dispose();
            XpoDefault.DataLayer = null;
            App.Dispose();
        }
    }
}
