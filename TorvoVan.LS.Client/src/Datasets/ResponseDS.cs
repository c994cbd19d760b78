/*
 * Holds a licence server response as a typed ADO.NET DataSet with twelve tables: response status,
 * server info, products with their modules, parameters and editions, edition parameter values and
 * modules, clients, licences, licence-module links and active licences. The constructor creates
 * each table, adds them to Tables in a fixed order, then links seven parent-child pairs with
 * DataRelations that build no constraints. Each nested table class declares its columns and
 * overrides the DataTable factory hooks, so rows that are created, copied or returned through a
 * relation are the matching typed row class. The row classes expose read-only getters that cast
 * column values, plus child-row getters that follow a relation by its name. The only write helpers
 * are AddServerResponseRow and AddServerInfoRow; the row classes have no setters.
 */
using System;
using System.Collections;
using System.Data;

namespace TorvoVan.LS.DataContract.Datasets
{
    /// <summary>
    /// Odpoved licencniho serveru (stav odpovedi, produkty, edice, klient, licence, aktivni licence).
    /// </summary>
    [Serializable]
    public class ResponseDS : DataSet
    {
        /// <summary>
        /// One field per table, assigned once in the constructor and returned unchanged by the
        /// matching property, so callers always get the same instance that sits in Tables.
        /// </summary>
        private ServerResponseDataTable tableServerResponse;
        private ServerInfoDataTable tableServerInfo;
        private ProduktDataTable tableProdukt;
        private ProduktModulDataTable tableProduktModul;
        private ProduktParametrDataTable tableProduktParametr;
        private ProduktEdiceDataTable tableProduktEdice;
        private ProduktEdiceHodnotaParametruDataTable tableProduktEdiceHodnotaParametru;
        private ProduktEdiceModulDataTable tableProduktEdiceModul;
        private KlientDataTable tableKlient;
        private LicenceDataTable tableLicence;
        private ProduktEdiceModulModuly_LicenceLicenceDataTable tableProduktEdiceModulModuly_LicenceLicence;
        private AktivniLicenceDataTable tableAktivniLicence;

        /// <summary>
        /// Builds all tables before adding any relation, because each DataRelation reads its
        /// columns from tables that must already exist. The order of Tables.Add calls sets the
        /// order of the Tables collection.
        /// </summary>
        public ResponseDS()
        {
            // DataSetName and the table names passed to each table's base constructor become
            // element names when the set is read or written as XML, and they decide which tables
            // match during Merge, so renaming them changes what data the set accepts.
            DataSetName = "ResponseDS";
            tableServerResponse = new ServerResponseDataTable();
            Tables.Add(tableServerResponse);
            tableServerInfo = new ServerInfoDataTable();
            Tables.Add(tableServerInfo);
            tableProdukt = new ProduktDataTable();
            Tables.Add(tableProdukt);
            tableProduktModul = new ProduktModulDataTable();
            Tables.Add(tableProduktModul);
            tableProduktParametr = new ProduktParametrDataTable();
            Tables.Add(tableProduktParametr);
            tableProduktEdice = new ProduktEdiceDataTable();
            Tables.Add(tableProduktEdice);
            tableProduktEdiceHodnotaParametru = new ProduktEdiceHodnotaParametruDataTable();
            Tables.Add(tableProduktEdiceHodnotaParametru);
            tableProduktEdiceModul = new ProduktEdiceModulDataTable();
            Tables.Add(tableProduktEdiceModul);
            tableKlient = new KlientDataTable();
            Tables.Add(tableKlient);
            tableLicence = new LicenceDataTable();
            Tables.Add(tableLicence);
            tableProduktEdiceModulModuly_LicenceLicence = new ProduktEdiceModulModuly_LicenceLicenceDataTable();
            Tables.Add(tableProduktEdiceModulModuly_LicenceLicence);
            tableAktivniLicence = new AktivniLicenceDataTable();
            Tables.Add(tableAktivniLicence);

            // Vazby bez cizich klicu: CheckLicenceStatus maze tabulky v poradi Tables a pak je znovu plni.
            Relations.Add(new DataRelation("FK_ServerResponse_ServerInfo", tableServerResponse.Columns["Oid"], tableServerInfo.Columns["ServerResponse"], false));
            // Passing false as the last argument adds no UniqueConstraint on the parent Oid and no
            // ForeignKeyConstraint on the child column. Duplicate parent Oids and children that
            // point to a missing parent are therefore accepted, and child lookup just matches
            // values: a Produkt row with Oid G and two ProduktModul rows whose Produkt is G gives
            // both rows from GetProduktModulRows.
            Relations.Add(new DataRelation("FK_Produkt_ProduktModul", tableProdukt.Columns["Oid"], tableProduktModul.Columns["Produkt"], false));
            Relations.Add(new DataRelation("FK_Produkt_ProduktParametr", tableProdukt.Columns["Oid"], tableProduktParametr.Columns["Produkt"], false));
            Relations.Add(new DataRelation("FK_Produkt_ProduktEdice", tableProdukt.Columns["Oid"], tableProduktEdice.Columns["Produkt"], false));
            Relations.Add(new DataRelation("FK_ProduktEdice_ProduktEdiceHodnotaParametru", tableProduktEdice.Columns["Oid"], tableProduktEdiceHodnotaParametru.Columns["ProduktEdice"], false));
            Relations.Add(new DataRelation("FK_ProduktEdice_ProduktEdiceModul", tableProduktEdice.Columns["Oid"], tableProduktEdiceModul.Columns["ProduktEdice"], false));
            // Only these seven column pairs have relations. Columns such as
            // ProduktEdiceModul.ProduktModul, ProduktEdiceHodnotaParametru.ProduktParametr,
            // Licence.ProduktEdice, Licence.Klient and ProduktEdice.EdicePoVyprseniLicence hold
            // Guids with no relation, so a caller has to look those rows up by comparing values.
            // The relation name strings must match the ones passed to GetChildRows in the row
            // classes.
            Relations.Add(new DataRelation("FK_Licence_ProduktEdiceModulModuly_LicenceLicence", tableLicence.Columns["Oid"], tableProduktEdiceModulModuly_LicenceLicence.Columns["Licence"], false));
        }

        /// <summary>
        /// The table properties return the instances created in the constructor; replacing a table
        /// in Tables does not update these fields.
        /// </summary>
        public ServerResponseDataTable ServerResponse
        {
            get { return tableServerResponse; }
        }

        public ServerInfoDataTable ServerInfo
        {
            get { return tableServerInfo; }
        }

        public ProduktDataTable Produkt
        {
            get { return tableProdukt; }
        }

        public ProduktModulDataTable ProduktModul
        {
            get { return tableProduktModul; }
        }

        public ProduktParametrDataTable ProduktParametr
        {
            get { return tableProduktParametr; }
        }

        public ProduktEdiceDataTable ProduktEdice
        {
            get { return tableProduktEdice; }
        }

        public ProduktEdiceHodnotaParametruDataTable ProduktEdiceHodnotaParametru
        {
            get { return tableProduktEdiceHodnotaParametru; }
        }

        public ProduktEdiceModulDataTable ProduktEdiceModul
        {
            get { return tableProduktEdiceModul; }
        }

        public KlientDataTable Klient
        {
            get { return tableKlient; }
        }

        public LicenceDataTable Licence
        {
            get { return tableLicence; }
        }

        public ProduktEdiceModulModuly_LicenceLicenceDataTable ProduktEdiceModulModuly_LicenceLicence
        {
            get { return tableProduktEdiceModulModuly_LicenceLicence; }
        }

        public AktivniLicenceDataTable AktivniLicence
        {
            get { return tableAktivniLicence; }
        }

        /// <summary>
        /// Response status table. Its column order is relied on by AddServerResponseRow, which
        /// fills rows through ItemArray.
        /// </summary>
        public class ServerResponseDataTable : DataTable, IEnumerable
        {
            public ServerResponseDataTable()
                : base("ServerResponse")
            {
                // Oid is the parent key for the FK_ServerResponse_ServerInfo relation. No primary
                // key is set, so Oid is not forced to be unique.
                Columns.Add("Oid", typeof(Guid));
                Columns.Add("ResponseCode", typeof(int));
            }

            /// <summary>
            /// Typed indexer that casts Rows[index]; an index outside 0..Count-1 throws from Rows.
            /// Only the ServerResponse, Klient and Licence tables provide this indexer.
            /// </summary>
            public ServerResponseRow this[int index]
            {
                get { return (ServerResponseRow)Rows[index]; }
            }

            /// <summary>
            /// Creates a row through NewRow, which goes through NewRowFromBuilder and so returns a
            /// ServerResponseRow, fills it and appends it to the table. The new row is returned so
            /// it can be passed as the parent to AddServerInfoRow.
            /// </summary>
            public ServerResponseRow AddServerResponseRow(Guid oid, int responseCode)
            {
                ServerResponseRow row = (ServerResponseRow)NewRow();
                // ItemArray assigns values by position, so this array must follow the Columns.Add
                // order above (Oid, then ResponseCode); adding or reordering columns without
                // changing the array puts values into the wrong columns or fails the type
                // conversion.
                row.ItemArray = new object[] { oid, responseCode };
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// DataTable itself is not enumerable, so this makes foreach over the table possible.
            /// Items come back as object, and a loop must cast them to the typed row class.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            /// <summary>
            /// DataTable calls CreateInstance when it clones or copies the table, so copies stay
            /// ServerResponseDataTable instead of a plain DataTable.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new ServerResponseDataTable();
            }

            /// <summary>
            /// DataTable uses GetRowType to build row arrays, including those returned by
            /// GetChildRows on a parent row. This is what lets the row classes cast GetChildRows
            /// results to typed arrays; without it the cast would throw InvalidCastException.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(ServerResponseRow);
            }

            /// <summary>
            /// NewRow calls this to create every row, which is why the cast to ServerResponseRow in
            /// AddServerResponseRow and in the indexer succeeds.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ServerResponseRow(builder);
            }
        }

        /// <summary>
        /// Server info table, a child of ServerResponse through its ServerResponse Guid column.
        /// </summary>
        public class ServerInfoDataTable : DataTable, IEnumerable
        {
            public ServerInfoDataTable()
                : base("ServerInfo")
            {
                Columns.Add("ServerTime", typeof(DateTime));
                Columns.Add("ServerResponse", typeof(Guid));
            }

            /// <summary>
            /// Adds one server info row and links it to a response row by copying the parent's Oid
            /// value into the ServerResponse column, not by holding a reference.
            /// </summary>
            public ServerInfoRow AddServerInfoRow(DateTime serverTime, ServerResponseRow parentServerResponseRow)
            {
                ServerInfoRow row = (ServerInfoRow)NewRow();
                // A null parent stores DBNull in ServerResponse. That row then matches no parent,
                // so GetServerInfoRows on a response row never returns it. The positions in the
                // array follow the column order ServerTime, ServerResponse.
                row.ItemArray = new object[] { serverTime, parentServerResponseRow == null ? (object)DBNull.Value : parentServerResponseRow["Oid"] };
                Rows.Add(row);
                return row;
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override DataTable CreateInstance()
            {
                return new ServerInfoDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(ServerInfoRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ServerInfoRow(builder);
            }
        }

        /// <summary>
        /// Product table, parent of ProduktModul, ProduktParametr and ProduktEdice through its Oid.
        /// It has no add helper or indexer, so rows come in through the general DataTable API.
        /// </summary>
        public class ProduktDataTable : DataTable, IEnumerable
        {
            public ProduktDataTable()
                : base("Produkt")
            {
                Columns.Add("Oid", typeof(Guid));
                Columns.Add("Nazev", typeof(string));
                Columns.Add("Kod", typeof(string));
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override DataTable CreateInstance()
            {
                return new ProduktDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(ProduktRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ProduktRow(builder);
            }
        }

        /// <summary>
        /// Product module table; its Produkt column holds the Oid of the owning Produkt row and is
        /// the child side of FK_Produkt_ProduktModul.
        /// </summary>
        public class ProduktModulDataTable : DataTable, IEnumerable
        {
            public ProduktModulDataTable()
                : base("ProduktModul")
            {
                Columns.Add("Oid", typeof(Guid));
                Columns.Add("Kod", typeof(string));
                Columns.Add("Nazev", typeof(string));
                Columns.Add("Produkt", typeof(Guid));
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override DataTable CreateInstance()
            {
                return new ProduktModulDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(ProduktModulRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ProduktModulRow(builder);
            }
        }

        /// <summary>
        /// Product parameter table, a child of Produkt through FK_Produkt_ProduktParametr.
        /// Edition-specific values for these parameters are kept in ProduktEdiceHodnotaParametru.
        /// </summary>
        public class ProduktParametrDataTable : DataTable, IEnumerable
        {
            public ProduktParametrDataTable()
                : base("ProduktParametr")
            {
                Columns.Add("Oid", typeof(Guid));
                Columns.Add("Kod", typeof(string));
                Columns.Add("Nazev", typeof(string));
                Columns.Add("Produkt", typeof(Guid));
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override DataTable CreateInstance()
            {
                return new ProduktParametrDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(ProduktParametrRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ProduktParametrRow(builder);
            }
        }

        /// <summary>
        /// Product edition table: a child of Produkt through its Produkt column and the parent of
        /// edition parameter values and edition modules through its Oid.
        /// </summary>
        public class ProduktEdiceDataTable : DataTable, IEnumerable
        {
            public ProduktEdiceDataTable()
                : base("ProduktEdice")
            {
                Columns.Add("Oid", typeof(Guid));
                Columns.Add("Kod", typeof(string));
                Columns.Add("Nazev", typeof(string));
                Columns.Add("Popis", typeof(string));
                Columns.Add("Produkt", typeof(Guid));
                Columns.Add("Cena", typeof(decimal));
                // EdicePoVyprseniLicence holds a Guid but has no relation, so the edition it
                // refers to has to be found by matching an Oid in this same table.
                Columns.Add("EdicePoVyprseniLicence", typeof(Guid));
                Columns.Add("PocetDniPlatnostLicence", typeof(int));
                Columns.Add("TypLicence", typeof(int));
                Columns.Add("UmoznitProdlouzeni", typeof(bool));
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override DataTable CreateInstance()
            {
                return new ProduktEdiceDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(ProduktEdiceRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ProduktEdiceRow(builder);
            }
        }

        /// <summary>
        /// Values of product parameters for one edition; ProduktEdice is the relation column, while
        /// ProduktParametr is a plain Guid to be matched against ProduktParametr.Oid.
        /// </summary>
        public class ProduktEdiceHodnotaParametruDataTable : DataTable, IEnumerable
        {
            public ProduktEdiceHodnotaParametruDataTable()
                : base("ProduktEdiceHodnotaParametru")
            {
                Columns.Add("Oid", typeof(Guid));
                Columns.Add("ProduktEdice", typeof(Guid));
                Columns.Add("ProduktParametr", typeof(Guid));
                Columns.Add("Hodnota", typeof(string));
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override DataTable CreateInstance()
            {
                return new ProduktEdiceHodnotaParametruDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(ProduktEdiceHodnotaParametruRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ProduktEdiceHodnotaParametruRow(builder);
            }
        }

        /// <summary>
        /// Modules included in an edition together with their price; ProduktEdice is the relation
        /// column, while ProduktModul is a plain Guid to be matched against ProduktModul.Oid.
        /// </summary>
        public class ProduktEdiceModulDataTable : DataTable, IEnumerable
        {
            public ProduktEdiceModulDataTable()
                : base("ProduktEdiceModul")
            {
                Columns.Add("Oid", typeof(Guid));
                Columns.Add("ProduktEdice", typeof(Guid));
                Columns.Add("ProduktModul", typeof(Guid));
                Columns.Add("Cena", typeof(decimal));
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override DataTable CreateInstance()
            {
                return new ProduktEdiceModulDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(ProduktEdiceModulRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ProduktEdiceModulRow(builder);
            }
        }

        /// <summary>
        /// Client table with text contact columns. No relation points to it; Licence.Klient stores
        /// a client Oid that has to be matched by value.
        /// </summary>
        public class KlientDataTable : DataTable, IEnumerable
        {
            public KlientDataTable()
                : base("Klient")
            {
                Columns.Add("Oid", typeof(Guid));
                Columns.Add("Jmeno", typeof(string));
                Columns.Add("Firma", typeof(string));
                Columns.Add("Ic", typeof(string));
                Columns.Add("Dic", typeof(string));
                Columns.Add("Ulice", typeof(string));
                Columns.Add("Mesto", typeof(string));
                Columns.Add("Psc", typeof(string));
                Columns.Add("Email", typeof(string));
                Columns.Add("Telefon", typeof(string));
                Columns.Add("Nazev", typeof(string));
            }

            /// <summary>
            /// Typed indexer over Rows; an out-of-range index throws from the underlying Rows
            /// collection.
            /// </summary>
            public KlientRow this[int index]
            {
                get { return (KlientRow)Rows[index]; }
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override DataTable CreateInstance()
            {
                return new KlientDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(KlientRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new KlientRow(builder);
            }
        }

        /// <summary>
        /// Licence table: the parent of ProduktEdiceModulModuly_LicenceLicence through its Oid,
        /// with plain Guid columns for the edition and the client.
        /// </summary>
        public class LicenceDataTable : DataTable, IEnumerable
        {
            public LicenceDataTable()
                : base("Licence")
            {
                Columns.Add("Oid", typeof(Guid));
                Columns.Add("CisloLicence", typeof(string));
                Columns.Add("PlatnostOd", typeof(DateTime));
                Columns.Add("PlatnostDo", typeof(DateTime));
                Columns.Add("ProduktEdice", typeof(Guid));
                Columns.Add("Klient", typeof(Guid));
                Columns.Add("Stav", typeof(int));
                Columns.Add("ComputerID", typeof(string));
                Columns.Add("DatumAktivace", typeof(DateTime));
                Columns.Add("PcNazev", typeof(string));
                Columns.Add("PcIPAdresa", typeof(string));
                Columns.Add("PcUzivatel", typeof(string));
                Columns.Add("DatumPoslednihoOvereni", typeof(DateTime));
                // DateTime and decimal columns accept DBNull here, because AllowDBNull is left at
                // its default; the typed getters on LicenceRow then throw when they read such a
                // value.
                Columns.Add("CenaCelkem", typeof(decimal));
            }

            /// <summary>
            /// Typed indexer over Rows; an out-of-range index throws from the underlying Rows
            /// collection.
            /// </summary>
            public LicenceRow this[int index]
            {
                get { return (LicenceRow)Rows[index]; }
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override DataTable CreateInstance()
            {
                return new LicenceDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(LicenceRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new LicenceRow(builder);
            }
        }

        /// <summary>
        /// Link table between licences and edition modules. Unlike the other tables, it has no Guid
        /// Oid column of its own.
        /// </summary>
        public class ProduktEdiceModulModuly_LicenceLicenceDataTable : DataTable, IEnumerable
        {
            public ProduktEdiceModulModuly_LicenceLicenceDataTable()
                : base("ProduktEdiceModulModuly_LicenceLicence")
            {
                // Licence is the child side of FK_Licence_ProduktEdiceModulModuly_LicenceLicence;
                // Moduly is a plain Guid with no relation.
                Columns.Add("Licence", typeof(Guid));
                Columns.Add("Moduly", typeof(Guid));
                // This column is named OID and holds an int, while every other table uses Oid with
                // a Guid. Column lookups by name ignore case unless a case-only duplicate exists,
                // but code must still read it as int.
                Columns.Add("OID", typeof(int));
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override DataTable CreateInstance()
            {
                return new ProduktEdiceModulModuly_LicenceLicenceDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(ProduktEdiceModulModuly_LicenceLicenceRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ProduktEdiceModulModuly_LicenceLicenceRow(builder);
            }
        }

        /// <summary>
        /// Active licence table with its own Oid, computer identifier, price and expiry; no
        /// relation connects it to Licence or any other table.
        /// </summary>
        public class AktivniLicenceDataTable : DataTable, IEnumerable
        {
            public AktivniLicenceDataTable()
                : base("AktivniLicence")
            {
                Columns.Add("Oid", typeof(Guid));
                Columns.Add("ComputerID", typeof(string));
                Columns.Add("Cena", typeof(decimal));
                Columns.Add("PlatnostDo", typeof(DateTime));
            }

            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            protected override DataTable CreateInstance()
            {
                return new AktivniLicenceDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(AktivniLicenceRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new AktivniLicenceRow(builder);
            }
        }

        /// <summary>
        /// Typed row for ServerResponse. Like every row class here it has an internal constructor,
        /// so rows are created only through NewRow on the typed table.
        /// </summary>
        public class ServerResponseRow : DataRow
        {
            internal ServerResponseRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            /// <summary>
            /// Unboxing cast: throws InvalidCastException when the column holds DBNull, for example
            /// on a row added without a code through the general DataTable API.
            /// </summary>
            public int ResponseCode
            {
                get { return (int)this["ResponseCode"]; }
            }

            /// <summary>
            /// Returns the ServerInfo rows whose ServerResponse value equals this row's Oid, or an
            /// empty array when none match. The cast works because ServerInfoDataTable.GetRowType
            /// reports ServerInfoRow.
            /// </summary>
            public ServerInfoRow[] GetServerInfoRows()
            {
                return (ServerInfoRow[])GetChildRows("FK_ServerResponse_ServerInfo");
            }
        }

        /// <summary>
        /// Typed row for ServerInfo; it exposes only ServerTime and has no getter that leads back
        /// to its parent response.
        /// </summary>
        public class ServerInfoRow : DataRow
        {
            internal ServerInfoRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            public DateTime ServerTime
            {
                get { return (DateTime)this["ServerTime"]; }
            }
        }

        /// <summary>
        /// Typed row for Produkt, with getters for its three columns and for the three kinds of
        /// child rows.
        /// </summary>
        public class ProduktRow : DataRow
        {
            internal ProduktRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            /// <summary>
            /// Like every typed getter in this file, this is a direct cast of the stored value, so
            /// a DBNull value throws InvalidCastException instead of returning a default or null.
            /// </summary>
            public Guid Oid
            {
                get { return (Guid)this["Oid"]; }
            }

            public string Nazev
            {
                get { return (string)this["Nazev"]; }
            }

            public string Kod
            {
                get { return (string)this["Kod"]; }
            }

            /// <summary>
            /// Each child getter passes a relation name defined in the ResponseDS constructor; if
            /// that name is changed in only one place, the lookup can no longer find the relation.
            /// </summary>
            public ProduktModulRow[] GetProduktModulRows()
            {
                return (ProduktModulRow[])GetChildRows("FK_Produkt_ProduktModul");
            }

            public ProduktParametrRow[] GetProduktParametrRows()
            {
                return (ProduktParametrRow[])GetChildRows("FK_Produkt_ProduktParametr");
            }

            public ProduktEdiceRow[] GetProduktEdiceRows()
            {
                return (ProduktEdiceRow[])GetChildRows("FK_Produkt_ProduktEdice");
            }
        }

        /// <summary>
        /// Typed row for ProduktModul; it has no getter for its Produkt column, so the owning
        /// product is reached through the relation from the parent side.
        /// </summary>
        public class ProduktModulRow : DataRow
        {
            internal ProduktModulRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            public Guid Oid
            {
                get { return (Guid)this["Oid"]; }
            }

            public string Kod
            {
                get { return (string)this["Kod"]; }
            }

            public string Nazev
            {
                get { return (string)this["Nazev"]; }
            }
        }

        /// <summary>
        /// Typed row for ProduktParametr; its Oid is the value that
        /// ProduktEdiceHodnotaParametruRow.ProduktParametr refers to.
        /// </summary>
        public class ProduktParametrRow : DataRow
        {
            internal ProduktParametrRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            public Guid Oid
            {
                get { return (Guid)this["Oid"]; }
            }

            public string Kod
            {
                get { return (string)this["Kod"]; }
            }

            public string Nazev
            {
                get { return (string)this["Nazev"]; }
            }
        }

        /// <summary>
        /// Typed row for ProduktEdice, with getters for every column except Produkt and with child
        /// getters for parameter values and modules.
        /// </summary>
        public class ProduktEdiceRow : DataRow
        {
            internal ProduktEdiceRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            public Guid Oid
            {
                get { return (Guid)this["Oid"]; }
            }

            public string Kod
            {
                get { return (string)this["Kod"]; }
            }

            public string Nazev
            {
                get { return (string)this["Nazev"]; }
            }

            public string Popis
            {
                get { return (string)this["Popis"]; }
            }

            public decimal Cena
            {
                get { return (decimal)this["Cena"]; }
            }

            /// <summary>
            /// Returns a Guid that has to be looked up by value in the ProduktEdice table, because
            /// no relation is defined for it.
            /// </summary>
            public Guid EdicePoVyprseniLicence
            {
                get { return (Guid)this["EdicePoVyprseniLicence"]; }
            }

            public int PocetDniPlatnostLicence
            {
                get { return (int)this["PocetDniPlatnostLicence"]; }
            }

            public int TypLicence
            {
                get { return (int)this["TypLicence"]; }
            }

            public bool UmoznitProdlouzeni
            {
                get { return (bool)this["UmoznitProdlouzeni"]; }
            }

            /// <summary>
            /// Both child getters match this row's Oid against the ProduktEdice column of the child
            /// table; with no constraints, an edition with no children gives an empty array.
            /// </summary>
            public ProduktEdiceHodnotaParametruRow[] GetProduktEdiceHodnotaParametruRows()
            {
                return (ProduktEdiceHodnotaParametruRow[])GetChildRows("FK_ProduktEdice_ProduktEdiceHodnotaParametru");
            }

            public ProduktEdiceModulRow[] GetProduktEdiceModulRows()
            {
                return (ProduktEdiceModulRow[])GetChildRows("FK_ProduktEdice_ProduktEdiceModul");
            }
        }

        /// <summary>
        /// Typed row for edition parameter values; ProduktParametr is to be matched against
        /// ProduktParametrRow.Oid to find the parameter this value belongs to.
        /// </summary>
        public class ProduktEdiceHodnotaParametruRow : DataRow
        {
            internal ProduktEdiceHodnotaParametruRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            public Guid Oid
            {
                get { return (Guid)this["Oid"]; }
            }

            public Guid ProduktParametr
            {
                get { return (Guid)this["ProduktParametr"]; }
            }

            public string Hodnota
            {
                get { return (string)this["Hodnota"]; }
            }
        }

        /// <summary>
        /// Typed row for edition modules; ProduktModul is to be matched against
        /// ProduktModulRow.Oid, and Cena is this module's price within the edition.
        /// </summary>
        public class ProduktEdiceModulRow : DataRow
        {
            internal ProduktEdiceModulRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            public Guid Oid
            {
                get { return (Guid)this["Oid"]; }
            }

            public Guid ProduktModul
            {
                get { return (Guid)this["ProduktModul"]; }
            }

            public decimal Cena
            {
                get { return (decimal)this["Cena"]; }
            }
        }

        /// <summary>
        /// Typed row for Klient, with read-only string getters for every column. An empty cell
        /// stored as DBNull makes its getter throw instead of returning null.
        /// </summary>
        public class KlientRow : DataRow
        {
            internal KlientRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            public Guid Oid
            {
                get { return (Guid)this["Oid"]; }
            }

            public string Jmeno
            {
                get { return (string)this["Jmeno"]; }
            }

            public string Firma
            {
                get { return (string)this["Firma"]; }
            }

            public string Ic
            {
                get { return (string)this["Ic"]; }
            }

            public string Dic
            {
                get { return (string)this["Dic"]; }
            }

            public string Ulice
            {
                get { return (string)this["Ulice"]; }
            }

            public string Mesto
            {
                get { return (string)this["Mesto"]; }
            }

            public string Psc
            {
                get { return (string)this["Psc"]; }
            }

            public string Email
            {
                get { return (string)this["Email"]; }
            }

            public string Telefon
            {
                get { return (string)this["Telefon"]; }
            }

            public string Nazev
            {
                get { return (string)this["Nazev"]; }
            }
        }

        /// <summary>
        /// Typed row for Licence. It has getters for every column except Klient, so a licence's
        /// client Guid has to be read through the column indexer.
        /// </summary>
        public class LicenceRow : DataRow
        {
            internal LicenceRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            public Guid Oid
            {
                get { return (Guid)this["Oid"]; }
            }

            public string CisloLicence
            {
                get { return (string)this["CisloLicence"]; }
            }

            public DateTime PlatnostOd
            {
                get { return (DateTime)this["PlatnostOd"]; }
            }

            public DateTime PlatnostDo
            {
                get { return (DateTime)this["PlatnostDo"]; }
            }

            public Guid ProduktEdice
            {
                get { return (Guid)this["ProduktEdice"]; }
            }

            public int Stav
            {
                get { return (int)this["Stav"]; }
            }

            public string ComputerID
            {
                get { return (string)this["ComputerID"]; }
            }

            public DateTime DatumAktivace
            {
                get { return (DateTime)this["DatumAktivace"]; }
            }

            public string PcNazev
            {
                get { return (string)this["PcNazev"]; }
            }

            public string PcIPAdresa
            {
                get { return (string)this["PcIPAdresa"]; }
            }

            public string PcUzivatel
            {
                get { return (string)this["PcUzivatel"]; }
            }

            public DateTime DatumPoslednihoOvereni
            {
                get { return (DateTime)this["DatumPoslednihoOvereni"]; }
            }

            public decimal CenaCelkem
            {
                get { return (decimal)this["CenaCelkem"]; }
            }

            /// <summary>
            /// Returns the link rows whose Licence value equals this licence's Oid; each row's
            /// Moduly Guid then identifies a module.
            /// </summary>
            public ProduktEdiceModulModuly_LicenceLicenceRow[] GetProduktEdiceModulModuly_LicenceLicenceRows()
            {
                return (ProduktEdiceModulModuly_LicenceLicenceRow[])GetChildRows("FK_Licence_ProduktEdiceModulModuly_LicenceLicence");
            }
        }

        /// <summary>
        /// Typed row for the licence-module link table; it has no getter for its Licence column,
        /// which is reached from the LicenceRow side.
        /// </summary>
        public class ProduktEdiceModulModuly_LicenceLicenceRow : DataRow
        {
            internal ProduktEdiceModulModuly_LicenceLicenceRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            public Guid Moduly
            {
                get { return (Guid)this["Moduly"]; }
            }

            /// <summary>
            /// Reads the int OID column, not a Guid like the Oid getters in the other row classes.
            /// </summary>
            public int OID
            {
                get { return (int)this["OID"]; }
            }
        }

        /// <summary>
        /// Typed row for AktivniLicence, with read-only getters for its four columns and no child
        /// getters, since no relation involves this table.
        /// </summary>
        public class AktivniLicenceRow : DataRow
        {
            internal AktivniLicenceRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            public Guid Oid
            {
                get { return (Guid)this["Oid"]; }
            }

            public string ComputerID
            {
                get { return (string)this["ComputerID"]; }
            }

            public decimal Cena
            {
                get { return (decimal)this["Cena"]; }
            }

            public DateTime PlatnostDo
            {
                get { return (DateTime)this["PlatnostDo"]; }
            }
        }
    }
}
