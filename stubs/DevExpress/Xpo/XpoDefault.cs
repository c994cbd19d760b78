// Stand-in for DevExpress.Xpo.XpoDefault and the data layer: a data layer is one SQLite database file
// (see DB/SqliteDataStore.cs) named by the connection string.
using System;
using DevExpress.Xpo.DB;

namespace DevExpress.Xpo
{
    public interface IDataLayer : IDisposable
    {
        SqliteDataStore DataStore { get; }
    }

    public class SimpleDataLayer : IDataLayer
    {
        public SimpleDataLayer(SqliteDataStore dataStore) { DataStore = dataStore; }
        public SqliteDataStore DataStore { get; private set; }
        public void Dispose() { DataStore.Dispose(); }
    }

    public static class XpoDefault
    {
        static IDataLayer dataLayer;
        static Session session;

        /// <summary>Connection string of the default data layer ("XpoProvider=SQLite;Data Source=file").</summary>
        public static string ConnectionString { get; set; }

        /// <summary>The data layer of sessions created without one; made from ConnectionString on first use.</summary>
        public static IDataLayer DataLayer
        {
            get
            {
                if (dataLayer == null)
                {
                    if (string.IsNullOrEmpty(ConnectionString))
                        throw new InvalidOperationException("XpoDefault.ConnectionString ani XpoDefault.DataLayer nejsou nastaveny.");
                    dataLayer = GetDataLayer(ConnectionString, AutoCreateOption.DatabaseAndSchema);
                }
                return dataLayer;
            }
            set { dataLayer = value; session = null; }
        }

        public static Session Session
        {
            get { return session ?? (session = new Session(DataLayer)); }
            set { session = value; }
        }

        public static IDataLayer GetDataLayer(string connectionString, AutoCreateOption autoCreateOption)
        {
            return (IDataLayer)ProviderDataLayer.Create(connectionString) ?? new SimpleDataLayer(new SqliteDataStore(SqliteDataStore.GetFileName(connectionString), autoCreateOption));
        }

        public static Guid NewGuid()
        {
            return Guid.NewGuid();
        }
    }
}
