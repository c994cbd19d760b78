using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.Persistent.Base;

namespace IRMonitor.Module.BusinessObjects
{
    /// <summary>
    /// A person or company named in the insolvency register (debtor, administrator or creditor),
    /// filled from the register dump; Mod decides whether an incoming row is newer.
    /// </summary>
    [ImageName("BO_Person")]
    [System.ComponentModel.DisplayName("Subjekt insolvenčního rejstříku")]
    [DefaultProperty("NazevOsoby")]
    public class JournalSubjekt : IRBaseObject
    {
        private string jmeno;
        private string nazevOsoby;
        private string titulPred;
        private string titulZa;
        private string ic;
        private string dic;
        private string rc;
        private string idOsoby;
        private DateTime datumNarozeni;
        private DruhOsobyEnum druhOsoby;
        private bool insolvencniSpravce;
        private bool veritel;
        private DateTime cre;
        private DateTime mod;

        public JournalSubjekt(Session session) : base(session) { }

        [DevExpress.Xpo.DisplayName("Jméno"), Size(255)]
        public string Jmeno
        {
            get { return jmeno; }
            set { SetPropertyValue<string>("Jmeno", ref jmeno, value); }
        }

        [DevExpress.Xpo.DisplayName("Název osoby / příjmení"), Size(255), Indexed]
        public string NazevOsoby
        {
            get { return nazevOsoby; }
            set { SetPropertyValue<string>("NazevOsoby", ref nazevOsoby, value); }
        }

        [DevExpress.Xpo.DisplayName("Titul")]
        public string TitulPred
        {
            get { return titulPred; }
            set { SetPropertyValue<string>("TitulPred", ref titulPred, value); }
        }

        [DevExpress.Xpo.DisplayName("Titul za jménem")]
        public string TitulZa
        {
            get { return titulZa; }
            set { SetPropertyValue<string>("TitulZa", ref titulZa, value); }
        }

        [DevExpress.Xpo.DisplayName("IČ"), Indexed]
        public string Ic
        {
            get { return ic; }
            set { SetPropertyValue<string>("Ic", ref ic, value); }
        }

        [DevExpress.Xpo.DisplayName("DIČ")]
        public string Dic
        {
            get { return dic; }
            set { SetPropertyValue<string>("Dic", ref dic, value); }
        }

        [DevExpress.Xpo.DisplayName("RČ"), Indexed]
        public string Rc
        {
            get { return rc; }
            set { SetPropertyValue<string>("Rc", ref rc, value); }
        }

        [DevExpress.Xpo.DisplayName("Datum narození")]
        public DateTime DatumNarozeni
        {
            get { return datumNarozeni; }
            set { SetPropertyValue("DatumNarozeni", ref datumNarozeni, value); }
        }

        [DevExpress.Xpo.DisplayName("Druh osoby")]
        public DruhOsobyEnum DruhOsoby
        {
            get { return druhOsoby; }
            set { SetPropertyValue<DruhOsobyEnum>("DruhOsoby", ref druhOsoby, value); }
        }

        [Browsable(false)]
        public string IdOsoby
        {
            get { return idOsoby; }
            set { SetPropertyValue<string>("IdOsoby", ref idOsoby, value); }
        }

        [DevExpress.Xpo.DisplayName("Insolvenční správce")]
        public bool InsolvencniSpravce
        {
            get { return insolvencniSpravce; }
            set { SetPropertyValue<bool>("InsolvencniSpravce", ref insolvencniSpravce, value); }
        }

        [DevExpress.Xpo.DisplayName("Věřitel")]
        public bool Veritel
        {
            get { return veritel; }
            set { SetPropertyValue<bool>("Veritel", ref veritel, value); }
        }

        [Browsable(false)]
        public DateTime Cre
        {
            get { return cre; }
            set { SetPropertyValue("Cre", ref cre, value); }
        }

        [Browsable(false)]
        public DateTime Mod
        {
            get { return mod; }
            set { SetPropertyValue("Mod", ref mod, value); }
        }

        /// <summary>
        /// The addresses belong to the subject and are deleted with it.
        /// </summary>
        [Association("JournalSubjekt-JournalSubjektAdresa"), Aggregated]
        [DevExpress.Xpo.DisplayName("Adresy")]
        public XPCollection<JournalSubjektAdresa> Adresy
        {
            get { return GetCollection<JournalSubjektAdresa>("Adresy"); }
        }

        /// <summary>
        /// Not stored: the first address of the subject, or null when it has none.
        /// </summary>
        [NonPersistent]
        [DevExpress.Xpo.DisplayName("Adresa")]
        public JournalSubjektAdresa PrimarniAdresa
        {
            get { return Adresy.FirstOrDefault(); }
        }

        [Association("JournalRizeni-Subjekt")]
        [DevExpress.Xpo.DisplayName("Insolvenční řízení subjektu")]
        public XPCollection<JournalRizeni> RizeniSubjektu
        {
            get { return GetCollection<JournalRizeni>("RizeniSubjektu"); }
        }

        [Association("JournalRizeni-InsolvencniSpravce")]
        [Browsable(false)]
        public XPCollection<JournalRizeni> RizeniSpravce
        {
            get { return GetCollection<JournalRizeni>("RizeniSpravce"); }
        }

        [Association("JournalRizeni-Veritel")]
        [Browsable(false)]
        public XPCollection<JournalRizeni> RizeniVeritele
        {
            get { return GetCollection<JournalRizeni>("RizeniVeritele"); }
        }
    }
}
