using System;
using System.Collections;
using System.Data;

namespace TorvoVan.US.Client.Datasets
{
    /// <summary>
    /// Typovana cast datasetu konfigurace klienta (tabulka ProxyServerSettings).
    /// </summary>
    [Serializable]
    public partial class ClientSettingsDS : DataSet
    {
        private ProxyServerSettingsDataTable tableProxyServerSettings;

        public ClientSettingsDS()
        {
            DataSetName = "ClientSettingsDS";
            tableProxyServerSettings = new ProxyServerSettingsDataTable();
            Tables.Add(tableProxyServerSettings);
        }

        public ProxyServerSettingsDataTable ProxyServerSettings
        {
            get { return tableProxyServerSettings; }
        }

        public class ProxyServerSettingsDataTable : DataTable, IEnumerable
        {
            public ProxyServerSettingsDataTable()
                : base("ProxyServerSettings")
            {
                Columns.Add("PouzivatProxyServer", typeof(bool));
                Columns.Add("Adresa", typeof(string));
                Columns.Add("Port", typeof(int));
                Columns.Add("Jmeno", typeof(string));
                Columns.Add("Heslo", typeof(string));
                Columns.Add("Domena", typeof(string));
            }

            public ProxyServerSettingsRow this[int index]
            {
                get { return (ProxyServerSettingsRow)Rows[index]; }
            }

            public ProxyServerSettingsRow AddProxyServerSettingsRow(bool pouzivatProxyServer, string adresa, int port, string jmeno, string heslo, string domena)
            {
                ProxyServerSettingsRow row = (ProxyServerSettingsRow)NewRow();
                row.ItemArray = new object[] { pouzivatProxyServer, adresa, port, jmeno, heslo, domena };
                Rows.Add(row);
                return row;
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override DataTable CreateInstance()
            {
                return new ProxyServerSettingsDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(ProxyServerSettingsRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ProxyServerSettingsRow(builder);
            }
        }

        public class ProxyServerSettingsRow : DataRow
        {
            internal ProxyServerSettingsRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            public bool PouzivatProxyServer
            {
                get { return (bool)this["PouzivatProxyServer"]; }
                set { this["PouzivatProxyServer"] = value; }
            }

            public string Adresa
            {
                get { return (string)this["Adresa"]; }
                set { this["Adresa"] = value; }
            }

            public int Port
            {
                get { return (int)this["Port"]; }
                set { this["Port"] = value; }
            }

            public string Jmeno
            {
                get { return (string)this["Jmeno"]; }
                set { this["Jmeno"] = value; }
            }

            public string Heslo
            {
                get { return (string)this["Heslo"]; }
                set { this["Heslo"] = value; }
            }

            public string Domena
            {
                get { return (string)this["Domena"]; }
                set { this["Domena"] = value; }
            }
        }
    }
}
