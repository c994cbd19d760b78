using System;
using System.Collections;
using System.Data;

namespace TorvoVan.LS.Client.Datasets
{
    /// <summary>
    /// Lokalni uloziste licence (produkty, edice, moduly, klient, licence a citac kontrol).
    /// </summary>
    [Serializable]
    public class LicensesDS : DataSet
    {
        private CheckCounterDataTable tableCheckCounter;
        private ProduktDataTable tableProdukt;
        private ProduktModulDataTable tableProduktModul;
        private ProduktParametrDataTable tableProduktParametr;
        private ProduktEdiceDataTable tableProduktEdice;
        private ProduktEdiceHodnotaParametruDataTable tableProduktEdiceHodnotaParametru;
        private ProduktEdiceModulDataTable tableProduktEdiceModul;
        private KlientDataTable tableKlient;
        private LicenceDataTable tableLicence;
        private ProduktEdiceModulModuly_LicenceLicenceDataTable tableProduktEdiceModulModuly_LicenceLicence;

        /// <summary>
        /// Builds the schema in code. Every table is added to Tables before any relation is
        /// created, because Relations.Add rejects columns whose tables do not belong to this
        /// DataSet.
        /// </summary>
        public LicensesDS()
        {
            DataSetName = "LicensesDS";
            tableCheckCounter = new CheckCounterDataTable();
            Tables.Add(tableCheckCounter);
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

            // Vazby bez cizich klicu: CheckLicenceStatus maze tabulky v poradi Tables a pak je znovu plni.
            Relations.Add(new DataRelation("FK_ProduktEdice_ProduktEdiceHodnotaParametru", tableProduktEdice.Columns["Oid"], tableProduktEdiceHodnotaParametru.Columns["ProduktEdice"], false));
            // These relations give navigation only. A child may point at an Oid no parent has, and
            // the typed parent getter then returns null. Both columns of a relation must share a
            // DataType, here always Guid, so changing one side's type makes the DataRelation
            // constructor throw.
            Relations.Add(new DataRelation("FK_ProduktParametr_ProduktEdiceHodnotaParametru", tableProduktParametr.Columns["Oid"], tableProduktEdiceHodnotaParametru.Columns["ProduktParametr"], false));
            Relations.Add(new DataRelation("FK_ProduktModul_ProduktEdiceModul", tableProduktModul.Columns["Oid"], tableProduktEdiceModul.Columns["ProduktModul"], false));
            Relations.Add(new DataRelation("FK_ProduktEdice_Licence", tableProduktEdice.Columns["Oid"], tableLicence.Columns["ProduktEdice"], false));
            // Klient has no primary key, so two Klient rows may share an Oid. GetParentRow through
            // this relation throws when it finds more than one parent.
            Relations.Add(new DataRelation("FK_Klient_Licence", tableKlient.Columns["Oid"], tableLicence.Columns["Klient"], false));
            Relations.Add(new DataRelation("FK_Licence_ProduktEdiceModulModuly_LicenceLicence", tableLicence.Columns["Oid"], tableProduktEdiceModulModuly_LicenceLicence.Columns["Licence"], false));
            // Moduly points at ProduktEdiceModul.Oid, the edition-module row, not at ProduktModul.
            Relations.Add(new DataRelation("FK_ProduktEdiceModul_ProduktEdiceModulModuly_LicenceLicence", tableProduktEdiceModul.Columns["Oid"], tableProduktEdiceModulModuly_LicenceLicence.Columns["Moduly"], false));
        }

        public CheckCounterDataTable CheckCounter
        {
            get { return tableCheckCounter; }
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

        /// <summary>
        /// Last check time and application start counter. The table has no key, so rows are read by
        /// position.
        /// </summary>
        public class CheckCounterDataTable : DataTable, IEnumerable
        {
            public CheckCounterDataTable()
                : base("CheckCounter")
            {
                Columns.Add("LastCheck", typeof(DateTime));
                Columns.Add("AppStartCounter", typeof(int));
            }

            /// <summary>
            /// Rows[index] throws IndexOutOfRangeException when index is not below the row count,
            /// including on an empty table.
            /// </summary>
            public CheckCounterRow this[int index]
            {
                get { return (CheckCounterRow)Rows[index]; }
            }

            public CheckCounterRow AddCheckCounterRow(DateTime lastCheck, int appStartCounter)
            {
                CheckCounterRow row = (CheckCounterRow)NewRow();
                // ItemArray is positional, so values must follow the Columns.Add order in the
                // constructor. Inserting a column there shifts every later value into the wrong
                // column. The same holds for every Add method below.
                row.ItemArray = new object[] { lastCheck, appStartCounter };
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Yields the typed row objects, because NewRowFromBuilder creates every row in this
            /// table.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                return Rows.GetEnumerator();
            }

            /// <summary>
            /// Clone and Copy create the new table through CreateInstance. Returning the typed
            /// class keeps casts to this type valid on copies.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new CheckCounterDataTable();
            }

            /// <summary>
            /// GetRowType sets the element type of the row arrays this table builds, including what
            /// GetChildRows returns. The typed array casts in the row classes depend on it; if it
            /// is dropped, those casts throw InvalidCastException.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(CheckCounterRow);
            }

            /// <summary>
            /// NewRow builds rows through this override, which is why the cast in
            /// AddCheckCounterRow holds.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new CheckCounterRow(builder);
            }
        }

        /// <summary>
        /// No primary key, so duplicate Oid values are accepted and there is no FindByOid.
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

            public ProduktRow AddProduktRow(Guid oid, string nazev, string kod)
            {
                ProduktRow row = (ProduktRow)NewRow();
                row.ItemArray = new object[] { oid, nazev, kod };
                Rows.Add(row);
                return row;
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
        /// Oid is the primary key. Rows.Add throws on a duplicate Oid or a DBNull Oid, and
        /// Rows.Find can search by it.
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
                PrimaryKey = new DataColumn[] { Columns["Oid"] };
            }

            public ProduktModulRow AddProduktModulRow(Guid oid, string kod, string nazev, ProduktRow parentProduktRow)
            {
                ProduktModulRow row = (ProduktModulRow)NewRow();
                // A null parent stores DBNull in Produkt; otherwise the parent's Oid becomes the
                // value.
                row.ItemArray = new object[] { oid, kod, nazev, parentProduktRow == null ? (object)DBNull.Value : parentProduktRow["Oid"] };
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Returns null when no row has this Oid. Rows.Find needs the primary key set in the
            /// constructor; without it, this call throws.
            /// </summary>
            public ProduktModulRow FindByOid(Guid oid)
            {
                return (ProduktModulRow)Rows.Find(oid);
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

        public class ProduktParametrDataTable : DataTable, IEnumerable
        {
            public ProduktParametrDataTable()
                : base("ProduktParametr")
            {
                Columns.Add("Oid", typeof(Guid));
                Columns.Add("Kod", typeof(string));
                Columns.Add("Nazev", typeof(string));
                Columns.Add("Produkt", typeof(Guid));
                PrimaryKey = new DataColumn[] { Columns["Oid"] };
            }

            public ProduktParametrRow AddProduktParametrRow(Guid oid, string kod, string nazev, ProduktRow parentProduktRow)
            {
                ProduktParametrRow row = (ProduktParametrRow)NewRow();
                row.ItemArray = new object[] { oid, kod, nazev, parentProduktRow == null ? (object)DBNull.Value : parentProduktRow["Oid"] };
                Rows.Add(row);
                return row;
            }

            public ProduktParametrRow FindByOid(Guid oid)
            {
                return (ProduktParametrRow)Rows.Find(oid);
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
        /// Keyed by Oid. EdicePoVyprseniLicence holds the Guid of another edition, but no relation
        /// follows it.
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
                Columns.Add("EdicePoVyprseniLicence", typeof(Guid));
                Columns.Add("PocetDniPlatnostLicence", typeof(int));
                Columns.Add("TypLicence", typeof(int));
                Columns.Add("UmoznitProdlouzeni", typeof(bool));
                PrimaryKey = new DataColumn[] { Columns["Oid"] };
            }

            public ProduktEdiceRow AddProduktEdiceRow(Guid oid, string kod, string nazev, string popis, ProduktRow parentProduktRow, decimal cena, Guid edicePoVyprseniLicence, int pocetDniPlatnostLicence, int typLicence, bool umoznitProdlouzeni)
            {
                ProduktEdiceRow row = (ProduktEdiceRow)NewRow();
                // Ten values in column order; the parent Produkt is stored as its Oid or as
                // DBNull.
                row.ItemArray = new object[] { oid, kod, nazev, popis, parentProduktRow == null ? (object)DBNull.Value : parentProduktRow["Oid"], cena, edicePoVyprseniLicence, pocetDniPlatnostLicence, typLicence, umoznitProdlouzeni };
                Rows.Add(row);
                return row;
            }

            public ProduktEdiceRow FindByOid(Guid oid)
            {
                return (ProduktEdiceRow)Rows.Find(oid);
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
        /// No primary key. The same edition and parameter pair may appear in more than one row.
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

            public ProduktEdiceHodnotaParametruRow AddProduktEdiceHodnotaParametruRow(Guid oid, ProduktEdiceRow parentProduktEdiceRow, ProduktParametrRow parentProduktParametrRow, string hodnota)
            {
                ProduktEdiceHodnotaParametruRow row = (ProduktEdiceHodnotaParametruRow)NewRow();
                // Either parent may be DBNull. Such a row is never returned by the parent's child
                // getter.
                row.ItemArray = new object[] { oid, parentProduktEdiceRow == null ? (object)DBNull.Value : parentProduktEdiceRow["Oid"], parentProduktParametrRow == null ? (object)DBNull.Value : parentProduktParametrRow["Oid"], hodnota };
                Rows.Add(row);
                return row;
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

        public class ProduktEdiceModulDataTable : DataTable, IEnumerable
        {
            public ProduktEdiceModulDataTable()
                : base("ProduktEdiceModul")
            {
                Columns.Add("Oid", typeof(Guid));
                Columns.Add("ProduktEdice", typeof(Guid));
                Columns.Add("ProduktModul", typeof(Guid));
                Columns.Add("Cena", typeof(decimal));
                PrimaryKey = new DataColumn[] { Columns["Oid"] };
            }

            public ProduktEdiceModulRow AddProduktEdiceModulRow(Guid oid, ProduktEdiceRow parentProduktEdiceRow, ProduktModulRow parentProduktModulRow, decimal cena)
            {
                ProduktEdiceModulRow row = (ProduktEdiceModulRow)NewRow();
                row.ItemArray = new object[] { oid, parentProduktEdiceRow == null ? (object)DBNull.Value : parentProduktEdiceRow["Oid"], parentProduktModulRow == null ? (object)DBNull.Value : parentProduktModulRow["Oid"], cena };
                Rows.Add(row);
                return row;
            }

            public ProduktEdiceModulRow FindByOid(Guid oid)
            {
                return (ProduktEdiceModulRow)Rows.Find(oid);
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

            public KlientRow AddKlientRow(Guid oid, string jmeno, string firma, string ic, string dic, string ulice, string mesto, string psc, string email, string telefon, string nazev)
            {
                KlientRow row = (KlientRow)NewRow();
                row.ItemArray = new object[] { oid, jmeno, firma, ic, dic, ulice, mesto, psc, email, telefon, nazev };
                Rows.Add(row);
                return row;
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
        /// No primary key, so rows are reached by index, by enumeration or through relations.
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
                Columns.Add("CenaCelkem", typeof(decimal));
            }

            public int Count
            {
                get { return Rows.Count; }
            }

            public LicenceRow this[int index]
            {
                get { return (LicenceRow)Rows[index]; }
            }

            public LicenceRow AddLicenceRow(Guid oid, string cisloLicence, DateTime platnostOd, DateTime platnostDo, ProduktEdiceRow parentProduktEdiceRow, KlientRow parentKlientRow, int stav, string computerID, DateTime datumAktivace, string pcNazev, string pcIPAdresa, string pcUzivatel, DateTime datumPoslednihoOvereni, decimal cenaCelkem)
            {
                LicenceRow row = (LicenceRow)NewRow();
                // Fourteen values in column order; each of the two parents is stored as its Oid or
                // as DBNull.
                row.ItemArray = new object[] { oid, cisloLicence, platnostOd, platnostDo, parentProduktEdiceRow == null ? (object)DBNull.Value : parentProduktEdiceRow["Oid"], parentKlientRow == null ? (object)DBNull.Value : parentKlientRow["Oid"], stav, computerID, datumAktivace, pcNazev, pcIPAdresa, pcUzivatel, datumPoslednihoOvereni, cenaCelkem };
                Rows.Add(row);
                return row;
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
        /// Link table between Licence and ProduktEdiceModul. It has no primary key, so the same
        /// pair may be added twice.
        /// </summary>
        public class ProduktEdiceModulModuly_LicenceLicenceDataTable : DataTable, IEnumerable
        {
            public ProduktEdiceModulModuly_LicenceLicenceDataTable()
                : base("ProduktEdiceModulModuly_LicenceLicence")
            {
                Columns.Add("Licence", typeof(Guid));
                Columns.Add("Moduly", typeof(Guid));
                // This is an int column, unlike the Guid Oid of the other tables. Column lookup by
                // name falls back to a case-insensitive match, so Columns["Oid"] on this table
                // returns this column.
                Columns.Add("OID", typeof(int));
            }

            public ProduktEdiceModulModuly_LicenceLicenceRow AddProduktEdiceModulModuly_LicenceLicenceRow(LicenceRow parentLicenceRow, ProduktEdiceModulRow parentModulyRow, int oid)
            {
                ProduktEdiceModulModuly_LicenceLicenceRow row = (ProduktEdiceModulModuly_LicenceLicenceRow)NewRow();
                row.ItemArray = new object[] { parentLicenceRow == null ? (object)DBNull.Value : parentLicenceRow["Oid"], parentModulyRow == null ? (object)DBNull.Value : parentModulyRow["Oid"], oid };
                Rows.Add(row);
                return row;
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
        /// The getters cast the stored cell directly. A DBNull cell makes a getter throw
        /// InvalidCastException.
        /// </summary>
        public class CheckCounterRow : DataRow
        {
            internal CheckCounterRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            public DateTime LastCheck
            {
                get { return (DateTime)this["LastCheck"]; }
                set { this["LastCheck"] = value; }
            }

            public int AppStartCounter
            {
                get { return (int)this["AppStartCounter"]; }
                set { this["AppStartCounter"] = value; }
            }
        }

        public class ProduktRow : DataRow
        {
            internal ProduktRow(DataRowBuilder rb)
                : base(rb)
            {
            }
        }

        public class ProduktModulRow : DataRow
        {
            internal ProduktModulRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            public string Kod
            {
                get { return (string)this["Kod"]; }
            }
        }

        public class ProduktParametrRow : DataRow
        {
            internal ProduktParametrRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            public string Kod
            {
                get { return (string)this["Kod"]; }
            }
        }

        public class ProduktEdiceRow : DataRow
        {
            internal ProduktEdiceRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            public string Kod
            {
                get { return (string)this["Kod"]; }
            }

            public string Nazev
            {
                get { return (string)this["Nazev"]; }
            }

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

            public ProduktEdiceHodnotaParametruRow[] GetProduktEdiceHodnotaParametruRows()
            {
                // Returns an empty array, not null, when no child row matches.
                return (ProduktEdiceHodnotaParametruRow[])GetChildRows("FK_ProduktEdice_ProduktEdiceHodnotaParametru");
            }
        }

        public class ProduktEdiceHodnotaParametruRow : DataRow
        {
            internal ProduktEdiceHodnotaParametruRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            public string Hodnota
            {
                get { return (string)this["Hodnota"]; }
            }

            public ProduktParametrRow ProduktParametrRow
            {
                // Null when the ProduktParametr reference is DBNull or matches no parameter row.
                get { return (ProduktParametrRow)GetParentRow("FK_ProduktParametr_ProduktEdiceHodnotaParametru"); }
            }
        }

        public class ProduktEdiceModulRow : DataRow
        {
            internal ProduktEdiceModulRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            public ProduktModulRow ProduktModulRow
            {
                get { return (ProduktModulRow)GetParentRow("FK_ProduktModul_ProduktEdiceModul"); }
            }
        }

        public class KlientRow : DataRow
        {
            internal KlientRow(DataRowBuilder rb)
                : base(rb)
            {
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
        /// Stav is the only writable field. Setting it on an unchanged row moves RowState to
        /// Modified.
        /// </summary>
        public class LicenceRow : DataRow
        {
            internal LicenceRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            public string CisloLicence
            {
                get { return (string)this["CisloLicence"]; }
            }

            public DateTime PlatnostDo
            {
                get { return (DateTime)this["PlatnostDo"]; }
            }

            public int Stav
            {
                get { return (int)this["Stav"]; }
                set { this["Stav"] = value; }
            }

            public string ComputerID
            {
                get { return (string)this["ComputerID"]; }
            }

            public ProduktEdiceRow ProduktEdiceRow
            {
                // Null when no edition row has the referenced Oid or the reference is DBNull. The
                // edition Oid is a primary key, so there is never more than one match.
                get { return (ProduktEdiceRow)GetParentRow("FK_ProduktEdice_Licence"); }
            }

            public KlientRow KlientRow
            {
                // Null when no Klient matches. It throws when several Klient rows share the Oid,
                // see the relation in the constructor.
                get { return (KlientRow)GetParentRow("FK_Klient_Licence"); }
            }

            public ProduktEdiceModulModuly_LicenceLicenceRow[] GetProduktEdiceModulModuly_LicenceLicenceRows()
            {
                // Link rows whose Licence equals this row's Oid; empty array when there are none.
                return (ProduktEdiceModulModuly_LicenceLicenceRow[])GetChildRows("FK_Licence_ProduktEdiceModulModuly_LicenceLicence");
            }
        }

        public class ProduktEdiceModulModuly_LicenceLicenceRow : DataRow
        {
            internal ProduktEdiceModulModuly_LicenceLicenceRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            public ProduktEdiceModulRow ProduktEdiceModulRow
            {
                // Null when Moduly matches no ProduktEdiceModul row.
                get { return (ProduktEdiceModulRow)GetParentRow("FK_ProduktEdiceModul_ProduktEdiceModulModuly_LicenceLicence"); }
            }
        }
    }
}
