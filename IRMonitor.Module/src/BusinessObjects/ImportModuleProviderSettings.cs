/*
 * Persistent XPO record that tells an import run where one provider's subjects come from and how
 * to read them. It holds the link to its owning ImportModuleSettings, the provider number, a
 * source column position for each subject field, and the source itself. The source is described by
 * a type code plus either table, view or SQL text with connection details, or a spreadsheet file
 * with its parsing options. Every setter goes through SetPropertyValue, so the session tracks each
 * change and writes it on commit. The class only stores values and does no validation.
 */
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC.Xpo;
using DevExpress.ExpressApp.Security.Strategy;
using DevExpress.ExpressApp.Updating;
using DevExpress.Xpo.Metadata;
using DevExpress.Xpo.DB;

using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo.DB.Helpers;

namespace IRMonitor.Module.BusinessObjects
{
    /// <summary>
    /// Import source settings for one provider: where subjects come from (a database table, view or
    /// SQL, or a spreadsheet file) and which source column holds each field.
    /// </summary>
    public class ImportModuleProviderSettings : BaseObject
    {
        #region Konstruktor
        /// <summary>
        /// The session-bound constructor XPO needs to load and create records. There is no
        /// AfterConstruction override, so a new record starts with language defaults: 0 for every
        /// index and for DataSourceType, false for the flags, and null for the strings.
        /// </summary>
        public ImportModuleProviderSettings(Session session) : base(session) { }
        #endregion
        #region Properties
        private ImportModuleSettings importModuleSettings;
        /// <summary>
        /// The owning settings record. The association name must match the one on
        /// ImportModuleSettings.
        /// </summary>
        [Association("ImportModuleSettings-ImportModuleProviderSettings")]
        public ImportModuleSettings ImportModuleSettings
        {
            // Because the property carries the association attribute, assigning an owner here lets
            // XPO add this record to that owner's collection. Assigning null detaches it from the
            // collection.
            set { SetPropertyValue<ImportModuleSettings>("ImportModuleSettings", ref importModuleSettings, value); }
            get { return importModuleSettings; }
        }

        /// <summary>
        /// A plain integer column. Nothing in this class links it to another record or keeps it
        /// unique among the owner's providers.
        /// </summary>
        private int providerID;
        [DisplayName("ProviderID")]
        public int ProviderID
        {
            get { return providerID; }
            set { SetPropertyValue("ProviderID", ref providerID, value); }
        }

        /// <summary>
        /// This and the following Index properties hold the source column position for each subject
        /// field.
        /// </summary>
        private int idIndex;
        /// <summary>
        /// A new record has every index at 0, so any fields whose positions are never set all point
        /// at the same column.
        /// </summary>
        [DisplayName("IdIndex")]
        public int IdIndex
        {
            get { return idIndex; }
            set { SetPropertyValue("IdIndex", ref idIndex, value); }
        }

        private int icIndex;
        [DisplayName("IcIndex")]
        public int IcIndex
        {
            get { return icIndex; }
            set { SetPropertyValue("IcIndex", ref icIndex, value); }
        }

        private int dicIndex;
        [DisplayName("DicIndex")]
        public int DicIndex
        {
            get { return dicIndex; }
            set { SetPropertyValue("DicIndex", ref dicIndex, value); }
        }

        private int rcIndex;
        [DisplayName("RcIndex")]
        public int RcIndex
        {
            get { return rcIndex; }
            set { SetPropertyValue("RcIndex", ref rcIndex, value); }
        }

        private int jmenoIndex;
        [DisplayName("JmenoIndex")]
        public int JmenoIndex
        {
            get { return jmenoIndex; }
            set { SetPropertyValue("JmenoIndex", ref jmenoIndex, value); }
        }

        private int nazevIndex;
        [DisplayName("NazevIndex")]
        public int NazevIndex
        {
            get { return nazevIndex; }
            set { SetPropertyValue("NazevIndex", ref nazevIndex, value); }
        }

        private int datumNarozeniIndex;
        [DisplayName("DatumNarozeniIndex")]
        public int DatumNarozeniIndex
        {
            get { return datumNarozeniIndex; }
            set { SetPropertyValue("DatumNarozeniIndex", ref datumNarozeniIndex, value); }
        }

        private int uliceIndex;
        [DisplayName("UliceIndex")]
        public int UliceIndex
        {
            get { return uliceIndex; }
            set { SetPropertyValue("UliceIndex", ref uliceIndex, value); }
        }

        private int cpIndex;
        [DisplayName("CpIndex")]
        public int CpIndex
        {
            get { return cpIndex; }
            set { SetPropertyValue("CpIndex", ref cpIndex, value); }
        }

        private int mestoIndex;
        [DisplayName("MestoIndex")]
        public int MestoIndex
        {
            get { return mestoIndex; }
            set { SetPropertyValue("MestoIndex", ref mestoIndex, value); }
        }

        private int pscIndex;
        [DisplayName("PscIndex")]
        public int PscIndex
        {
            get { return pscIndex; }
            set { SetPropertyValue("PscIndex", ref pscIndex, value); }
        }

        private int statIndex;
        [DisplayName("StatIndex")]
        public int StatIndex
        {
            get { return statIndex; }
            set { SetPropertyValue("StatIndex", ref statIndex, value); }
        }

        private int subjektKodIndex;
        [DisplayName("SubjektKodIndex")]
        public int SubjektKodIndex
        {
            get { return subjektKodIndex; }
            set { SetPropertyValue("SubjektKodIndex", ref subjektKodIndex, value); }
        }

        private int ojKodIndex;
        [DisplayName("OjKodIndex")]
        public int OjKodIndex
        {
            get { return ojKodIndex; }
            set { SetPropertyValue("OjKodIndex", ref ojKodIndex, value); }
        }

        private int ojNazevIndex;
        [DisplayName("OjNazevIndex")]
        public int OjNazevIndex
        {
            get { return ojNazevIndex; }
            set { SetPropertyValue("OjNazevIndex", ref ojNazevIndex, value); }
        }

        /// <summary>
        /// Stored as a plain integer. Its meaning is set by the import code, so existing values
        /// depend on that numbering staying fixed.
        /// </summary>
        private int dataSourceType;
        [DisplayName("DataSourceType")]
        public int DataSourceType
        {
            get { return dataSourceType; }
            set { SetPropertyValue("DataSourceType", ref dataSourceType, value); }
        }

        /// <summary>
        /// TableName, ViewName, ServerName, DbName, Uid and Pwd share a Size(1000) column limit, so
        /// a longer value does not fit in its column.
        /// </summary>
        private string tableName;
        [DisplayName("TableName")]
        [Size(1000)]
        public string TableName
        {
            get { return tableName; }
            set { SetPropertyValue<string>("TableName", ref tableName, value); }
        }

        private string viewName;
        [DisplayName("ViewName")]
        [Size(1000)]
        public string ViewName
        {
            get { return viewName; }
            set { SetPropertyValue<string>("ViewName", ref viewName, value); }
        }

        private string sql;
        /// <summary>
        /// Unlimited length, so a full query text fits.
        /// </summary>
        [DisplayName("Sql")]
        [Size(-1)]
        public string Sql
        {
            get { return sql; }
            set { SetPropertyValue<string>("Sql", ref sql, value); }
        }

        private string connectionString;
        /// <summary>
        /// Unlimited length. It is stored alongside the separate server, database and login fields.
        /// </summary>
        [DisplayName("ConnectionString")]
        [Size(-1)]
        public string ConnectionString
        {
            get { return connectionString; }
            set { SetPropertyValue<string>("ConnectionString", ref connectionString, value); }
        }

        private string serverName;
        [DisplayName("ServerName")]
        [Size(1000)]
        public string ServerName
        {
            get { return serverName; }
            set { SetPropertyValue<string>("ServerName", ref serverName, value); }
        }

        private string dbName;
        [DisplayName("DbName")]
        [Size(1000)]
        public string DbName
        {
            get { return dbName; }
            set { SetPropertyValue<string>("DbName", ref dbName, value); }
        }

        /// <summary>
        /// The login fields are stored exactly as set. This class neither builds ConnectionString
        /// from them nor checks that the two agree.
        /// </summary>
        private string uid;
        [DisplayName("Uid")]
        [Size(1000)]
        public string Uid
        {
            get { return uid; }
            set { SetPropertyValue<string>("Uid", ref uid, value); }
        }

        private string pwd;
        [DisplayName("Pwd")]
        [Size(1000)]
        public string Pwd
        {
            get { return pwd; }
            set { SetPropertyValue<string>("Pwd", ref pwd, value); }
        }
        
        /// <summary>
        /// Charset, XlsSeparator and XlsEncoding carry no Size attribute, so they get XPO's default
        /// string column length, which is shorter than the 1000 used above.
        /// </summary>
        private string charset;
        [DisplayName("Charset")]
        public string Charset
        {
            get { return charset; }
            set { SetPropertyValue<string>("Charset", ref charset, value); }
        }

        /// <summary>
        /// Has no DisplayName attribute, so the UI caption comes from the property name. It starts
        /// as false.
        /// </summary>
        private bool integratedSecurity;
        public bool IntegratedSecurity
        {
            get { return integratedSecurity; }
            set { SetPropertyValue<bool>("IntegratedSecurity", ref integratedSecurity, value); }
        }

        /// <summary>
        /// Holds the spreadsheet file name or path in a column limited to 255 characters.
        /// </summary>
        private string xlsSoubor;
        [DisplayName("Xls Soubor")]
        [Size(255)]
        public string XlsSoubor
        {
            get { return xlsSoubor; }
            set { SetPropertyValue<string>("XlsSoubor", ref xlsSoubor, value); }
        }

        /// <summary>
        /// Whether the first spreadsheet row is treated differently from data rows when importing.
        /// </summary>
        private bool xlsPrvniRadek;
        [DisplayName("XlsPrvniRadek")]
        public bool XlsPrvniRadek
        {
            get { return xlsPrvniRadek; }
            set { SetPropertyValue<bool>("XlsPrvniRadek", ref xlsPrvniRadek, value); }
        }

        /// <summary>
        /// Kept as a string rather than a char and not checked here, so an empty or multi-character
        /// separator is stored as given.
        /// </summary>
        private string xlsSeparator;
        [DisplayName("XlsSeparator")]
        public string XlsSeparator
        {
            get { return xlsSeparator; }
            set { SetPropertyValue<string>("XlsSeparator", ref xlsSeparator, value); }
        }

        /// <summary>
        /// Only the encoding name text is stored. This class never turns it into an Encoding object
        /// or checks that the name is known.
        /// </summary>
        private string xlsEncoding;
        [DisplayName("XlsEncoding")]
        public string XlsEncoding
        {
            get { return xlsEncoding; }
            set { SetPropertyValue<string>("XlsEncoding", ref xlsEncoding, value); }
        }

        #endregion
    }
}
