using System.Linq;
using DevExpress.Xpo;
using System.ComponentModel;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.ExpressApp.ConditionalAppearance;
using DisplayNameAttribute = DevExpress.Xpo.DisplayNameAttribute;

namespace IRMonitor.JournalSync.BusinessObjects
{
    [System.ComponentModel.DisplayName("Nastavení proxy serveru")]
    [ImageName("proxy_settings")]
    [Appearance("DisableControls", TargetItems = "Adresa, Port, Jmeno, Heslo, Domena, NepouzivatProxyProLokalniAdresy", Enabled = false, Criteria = "!PouzitProxyServer")]
    public class JournalSyncModuleProxySettings : BaseObject // Inherit from a different class to provide a custom primary key, concurrency and deletion behavior, etc. (http://www.devexpress.com/scripts/Documentation/Help/html/113146.htm).
    {
        public JournalSyncModuleProxySettings(Session session)
            : base(session)
        {
        }

        bool pouzitProxyServer;

        /// <summary>
        /// Gets or sets a value indicating whether to use proxy server.
        /// </summary>
        /// <value>
        /// <c>true</c> if [use proxy server]; otherwise, <c>false</c>.
        /// </value>
        [DisplayName("Použít proxy server")]
        [ImmediatePostData]
        public bool PouzitProxyServer
        {
            get { return pouzitProxyServer; }
            set { SetPropertyValue("PouzitProxyServer", ref pouzitProxyServer, value); }
        }

        /// <summary>
        /// Empty rather than null on a new record, so readers of an unsaved object see an empty
        /// string.
        /// </summary>
        string adresa = string.Empty;

        /// <summary>
        /// Gets or sets the adresa - ip.
        /// </summary>
        /// <value>
        /// The adresa.
        /// </value>
        [DisplayName("Adresa")]
        public string Adresa
        {
            get { return adresa; }
            set { SetPropertyValue("Adresa", ref adresa, value); }
        }

        /// <summary>
        /// Defaults to 8080 for new records; no range rule limits it, so zero or values above 65535
        /// can be saved.
        /// </summary>
        int port = 8080;

        /// <summary>
        /// Gets or sets the port serveru.
        /// </summary>
        /// <value>
        /// The port.
        /// </value>
        [DisplayName("Port")]
        public int Port
        {
            get { return port; }
            set { SetPropertyValue("Port", ref port, value); }
        }

        string jmeno = string.Empty;

        /// <summary>
        /// Gets or sets the jmeno.
        /// </summary>
        /// <value>
        /// The jmeno.
        /// </value>
        [DisplayName("Přihlašovací jméno")]
        public string Jmeno
        {
            get { return jmeno; }
            set { SetPropertyValue("Jmeno", ref jmeno, value); }
        }

        /// <summary>
        /// Held and persisted as plain text through SetPropertyValue like the other fields.
        /// </summary>
        string heslo = string.Empty;

        /// <summary>
        /// Gets or sets the heslo.
        /// </summary>
        /// <value>
        /// The heslo.
        /// </value>
        [DisplayName("Heslo")]
        public string Heslo
        {
            get { return heslo; }
            set { SetPropertyValue("Heslo", ref heslo, value); }
        }


        string domena = string.Empty;

        /// <summary>
        /// Gets or sets the domena.
        /// </summary>
        /// <value>
        /// The domena.
        /// </value>
        [DisplayName("Doména")]
        public string Domena
        {
            get { return domena; }
            set { SetPropertyValue("Domena", ref domena, value); }
        }

        bool nepouzivatProxyProLokalniAdresy;

        /// <summary>
        /// Gets or sets a value indicating whether [ne pouzivat proxy pro lokalni adresy].
        /// </summary>
        /// <value>
        /// <c>true</c> if [ne pouzivat proxy pro lokalni adresy]; otherwise, <c>false</c>.
        /// </value>
        [DisplayName("Nepoužívat proxy server pro lokální adresy")]
        public bool NepouzivatProxyProLokalniAdresy
        {
            get { return nepouzivatProxyProLokalniAdresy; }
            set { SetPropertyValue("NepouzivatProxyProLokalniAdresy", ref nepouzivatProxyProLokalniAdresy, value); }
        }
    }
}
