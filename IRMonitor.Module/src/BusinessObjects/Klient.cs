using System.ComponentModel;
using DevExpress.Xpo;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;

namespace IRMonitor.Module.BusinessObjects
{
    /// <summary>
    /// Client a watched subject belongs to; subjects taken over from an accounting system get the
    /// client with Kod "EKS".
    /// </summary>
    [DefaultClassOptions]
    [System.ComponentModel.DisplayName("Klient")]
    [DefaultProperty("Nazev")]
    public class Klient : BaseObject
    {
        public Klient(Session session) : base(session) { }

        private string kod;
        [DevExpress.Xpo.DisplayName("Kód"), Size(100)]
        public string Kod
        {
            get { return kod; }
            set { SetPropertyValue<string>("Kod", ref kod, value); }
        }

        private string nazev;
        [DevExpress.Xpo.DisplayName("Název"), Size(255)]
        public string Nazev
        {
            get { return nazev; }
            set { SetPropertyValue<string>("Nazev", ref nazev, value); }
        }
    }
}
