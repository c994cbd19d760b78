/*
 * Persistent organisational unit with a code of up to 100 characters and a name of up to 255,
 * shown in lists by its name.
 */
using System.ComponentModel;
using DevExpress.Xpo;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;

namespace IRMonitor.Module.BusinessObjects
{
    /// <summary>
    /// Organisational unit a watched subject belongs to; the import matches it by Kod and Nazev.
    /// </summary>
    [DefaultClassOptions]
    [System.ComponentModel.DisplayName("Organizační jednotka")]
    [DefaultProperty("Nazev")]
    public class OrganizacniJednotka : BaseObject
    {
        public OrganizacniJednotka(Session session) : base(session) { }

        private string kod;
        [DevExpress.Xpo.DisplayName("Kód"), Size(100)]
        public string Kod
        {
            get { return kod; }
            // SetPropertyValue stores the value and raises the change notification XPO uses to
            // track which properties were modified before a save.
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
