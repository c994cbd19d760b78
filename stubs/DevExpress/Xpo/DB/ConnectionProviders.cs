// Stand-in for XPO's connection providers (DevExpress.Xpo.DB.*ConnectionProvider): they build XPO connection
// strings ("XpoProvider=...;..."), and XpoDefault.GetDataLayer hands a string that names another provider than
// SQLite on to that provider's real ADO.NET connection (ProviderDataLayer): MySQL/MariaDB through MySqlConnector,
// Firebird through FirebirdSql.Data.FirebirdClient. The providers this machine cannot reach (MS SQL Server, MS Access,
// Oracle) fail on connecting.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace DevExpress.Xpo.DB
{
    public static class MSSqlConnectionProvider
    {
        public const string XpoProviderTypeString = "MSSqlServer";
        public static string GetConnectionString(string server, string database)
        {
            return string.Format("XpoProvider={0};data source={1};integrated security=SSPI;initial catalog={2}", XpoProviderTypeString, server, database);
        }
        public static string GetConnectionString(string server, string userId, string password, string database)
        {
            return string.Format("XpoProvider={0};data source={1};user id={2};password={3};initial catalog={4};Persist Security Info=true", XpoProviderTypeString, server, userId, password, database);
        }
    }

    public static class AccessConnectionProvider
    {
        public const string XpoProviderTypeString = "MSAccess";
        public static string GetConnectionStringACE(string database, string password)
        {
            return string.Format("XpoProvider={0};Provider=Microsoft.ACE.OLEDB.12.0;Mode=Share Deny None;data source={1};user id=Admin;Jet OLEDB:Database Password={2}", XpoProviderTypeString, database, password);
        }
    }

    public static class FirebirdConnectionProvider
    {
        public const string XpoProviderTypeString = "Firebird";
        public static string GetConnectionString(string server, string userId, string password, string database)
        {
            return string.Format("XpoProvider={0};DataSource={1};User={2};Password={3};Database={4};ServerType=0", XpoProviderTypeString, server, userId, password, database);
        }
        public static string GetConnectionString(string server, string userId, string password, string database, string charset)
        {
            return GetConnectionString(server, userId, password, database) + ";Charset=" + charset;
        }
    }

    public static class MySqlConnectionProvider
    {
        public const string XpoProviderTypeString = "MySql";
        public static string GetConnectionString(string server, string userId, string password, string database)
        {
            return string.Format("XpoProvider={0};server={1};user id={2};password={3};database={4};persist security info=true;CharSet=utf8", XpoProviderTypeString, server, userId, password, database);
        }
    }

    public static class SQLiteConnectionProvider
    {
        public const string XpoProviderTypeString = "SQLite";
        public static string GetConnectionString(string database, string password)
        {
            return string.Format("XpoProvider={0};Data Source={1}", XpoProviderTypeString, database) + (string.IsNullOrEmpty(password) ? "" : ";Password=" + password);
        }
    }

    public static class OracleConnectionProvider
    {
        public const string XpoProviderTypeString = "Oracle";
        public static string GetConnectionString(string server, string userId, string password)
        {
            return string.Format("XpoProvider={0};Data Source={1};user id={2};password={3}", XpoProviderTypeString, server, userId, password);
        }
    }

    /// <summary>A data layer over another provider's ADO.NET connection: it connects and runs SQL as written.</summary>
    public class ProviderDataLayer : IDataLayer
    {
        readonly DbConnection connection;

        public ProviderDataLayer(DbConnection connection) { this.connection = connection; }

        public SqliteDataStore DataStore { get { throw new NotSupportedException("Náhrada XPO ukládá objekty pouze do SQLite."); } }

        /// <summary>The provider named by XpoProvider with the rest of the string, or null for SQLite.</summary>
        public static ProviderDataLayer Create(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object provider;
            if (!builder.TryGetValue("XpoProvider", out provider) || provider.ToString().StartsWith("SQLite", StringComparison.OrdinalIgnoreCase))
                return null;
            builder.Remove("XpoProvider");
            if (string.Equals(provider.ToString(), MySqlConnectionProvider.XpoProviderTypeString, StringComparison.OrdinalIgnoreCase))
                return new ProviderDataLayer(new MySqlConnector.MySqlConnection(builder.ConnectionString));
            if (string.Equals(provider.ToString(), FirebirdConnectionProvider.XpoProviderTypeString, StringComparison.OrdinalIgnoreCase))
                return new ProviderDataLayer(new FirebirdSql.Data.FirebirdClient.FbConnection(builder.ConnectionString));
            throw new NotSupportedException(string.Format("Poskytovatel dat {0} není na tomto počítači k dispozici.", provider));
        }

        public void Connect()
        {
            if (connection.State != ConnectionState.Open)
                connection.Open();
        }

        public SelectedData ExecuteQuery(string sql)
        {
            Connect();
            var rows = new List<SelectStatementResultRow>();
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = sql;
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        var values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        rows.Add(new SelectStatementResultRow(values.Select(v => v is DBNull ? null : v).ToArray()));
                    }
            }
            return new SelectedData(new SelectStatementResult(rows.ToArray()));
        }

        public void Dispose() { connection.Dispose(); }
    }
}
