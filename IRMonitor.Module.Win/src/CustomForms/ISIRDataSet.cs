using System;
using System.Data;

namespace IRMonitor.Module.Win.CustomForms
{
    /// <summary>
    /// Typovaný DataSet původní aplikace ISIR: její soubor data.xml (formát DataSet.WriteXml). Jen tabulka Subject
    /// se sloupci, které čte ImportZeStareVerzeForm; ostatní prvky souboru ReadXml přeskočí. Jméno a jmenný prostor
    /// jsou ty, které dává návrhář DataSetu (ISIRDataSet.xsd).
    /// </summary>
    public class ISIRDataSet : DataSet
    {
        private SubjectDataTable tableSubject;

        public ISIRDataSet()
        {
            this.DataSetName = "ISIRDataSet";
            this.Namespace = "http://tempuri.org/ISIRDataSet.xsd";
            this.tableSubject = new SubjectDataTable();
            this.Tables.Add(this.tableSubject);
        }

        public SubjectDataTable Subject
        {
            get { return this.tableSubject; }
        }

        public class SubjectDataTable : DataTable
        {
            public SubjectDataTable() : base("Subject")
            {
                foreach (string column in new string[] { "IC", "Jmeno", "Prijmeni", "RC", "Nazev", "Mesto", "PSC", "Ulice" })
                    this.Columns.Add(column, typeof(string));
            }

            public int Count
            {
                get { return this.Rows.Count; }
            }

            public SubjectRow this[int index]
            {
                get { return (SubjectRow)this.Rows[index]; }
            }

            protected override Type GetRowType()
            {
                return typeof(SubjectRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SubjectRow(builder);
            }
        }

        public class SubjectRow : DataRow
        {
            internal SubjectRow(DataRowBuilder rb) : base(rb)
            {
            }

            public string IC { get { return (string)this["IC"]; } }
            public string Jmeno { get { return (string)this["Jmeno"]; } }
            public string Prijmeni { get { return (string)this["Prijmeni"]; } }
            public string RC { get { return (string)this["RC"]; } }
            public string Nazev { get { return (string)this["Nazev"]; } }
            public string Mesto { get { return (string)this["Mesto"]; } }
            public string PSC { get { return (string)this["PSC"]; } }
            public string Ulice { get { return (string)this["Ulice"]; } }

            public bool IsICNull() { return this.IsNull("IC"); }
            public bool IsJmenoNull() { return this.IsNull("Jmeno"); }
            public bool IsPrijmeniNull() { return this.IsNull("Prijmeni"); }
            public bool IsRCNull() { return this.IsNull("RC"); }
            public bool IsNazevNull() { return this.IsNull("Nazev"); }
            public bool IsMestoNull() { return this.IsNull("Mesto"); }
            public bool IsPSCNull() { return this.IsNull("PSC"); }
            public bool IsUliceNull() { return this.IsNull("Ulice"); }
        }
    }
}
