/*
 * Persistent record of the IR Monitor service configuration and status as shown in the UI. Its
 * user-editable switches cover whether subjects are checked, the check interval, e-mail
 * notification options and recipients, and two Appearance rules gate them. The status flags and
 * the last-check time are read-only in the view. Each setter goes through SetPropertyValue, so
 * changes are tracked by the session and raise change notifications.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Persistent.BaseImpl;
using DevExpress.ExpressApp.ConditionalAppearance;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Validation;
using DevExpress.Data.Helpers;

namespace IRMonitor.Module.BusinessObjects
{
    [ImageName("server")]
    [System.ComponentModel.DisplayName("Nastavení služby IR Monitor")]
    [Appearance("DisableCntrl", TargetItems = "OdesilatNoveUdalostiNaEmail,Emaily,OznacitPolozkyPoOdeslaniEmailuJakoPrectene", Enabled = false, Criteria = "!OdesilatUpozorneniNaEmail")]
    [Appearance("DisableCntrls", TargetItems = "IntervalOvereni,OdesilatUpozorneniNaEmail,OdesilatNoveUdalostiNaEmail,Emaily,OznacitPolozkyPoOdeslaniEmailuJakoPrectene", Enabled = false, Criteria = "!SluzbaAktivni")]
    public class IRMonitorServiceSettings : BaseObject
    {
        public IRMonitorServiceSettings(Session session) : base(session) { }

        private bool sluzbaAktivni;
        private int intervalOvereni;
        private DateTime casPoslednihoOvereni;
        private bool sluzbaBezi;
        private bool sluzbaStahovaniDat;
        private bool sluzbaOverovaniSubjektu;
        private bool sluzbaOdesilaniEmailu;
        private bool odesilatUpozorneniNaEmail;
        private bool odesilatNoveUdalostiNaEmail;
        private string emaily;
        private bool oznacitPolozkyPoOdeslaniEmailuJakoPrectene;
        
        /// <summary>
        /// ImmediatePostData pushes the new value to the object as soon as the editor changes, so
        /// DisableCntrls is re-evaluated without leaving the field.
        /// </summary>
        [ImmediatePostData]
        [DisplayName("Kontrolovat subjekty pomocí služby IR Monitor")]
        public bool SluzbaAktivni 
        {
            get { return this.sluzbaAktivni; }
            set 
            { 
                SetPropertyValue<bool>("SluzbaAktivni", ref this.sluzbaAktivni, value);
            }
        }

        /// <summary>
        /// Status flag that is shown but not editable in the view (AllowEdit False).
        /// SluzbaStahovaniDat, SluzbaOverovaniSubjektu and SluzbaOdesilaniEmailu follow the same
        /// pattern.
        /// </summary>
        [DisplayName("Služba běží")]
        [Custom("AllowEdit", "False")]
        public bool SluzbaBezi
        {
            get { return sluzbaBezi; }
            set { SetPropertyValue<bool>("SluzbaBezi", ref sluzbaBezi, value); }
        }

        /// <summary>
        /// Interval ověření v minutách
        /// </summary>
        [DisplayName("Interval ověření")]
        [RuleRange(DefaultContexts.Save, 30, 4320, CustomMessageTemplate = "Hodnota intervalu ověření může být v rozsahu 30 - 4320 minut (0.5h - 3 dny).")]
        [Custom("DisplayFormat", "{0} m")]
        public int IntervalOvereni
        {
            get { return this.intervalOvereni; }
            set
            {
                // The setter accepts any integer, and the 30 to 4320 minute range is checked only
                // in the Save context. A value of 10 therefore stays in memory but blocks the
                // save.
                SetPropertyValue("IntervalOvereni", ref this.intervalOvereni, value);
            }
        }

        [DisplayName("Čas posledního ověření")]
        [Custom("AllowEdit", "False")]
        [Custom("DisplayFormat", "G")]
        public DateTime CasPoslednihoOvereni
        {
            // Holds DateTime.MinValue until something assigns it, and is displayed with the
            // general date/time pattern G.
            get { return this.casPoslednihoOvereni; }
            set
            {
                SetPropertyValue("CasPoslednihoOvereni", ref this.casPoslednihoOvereni, value);
            }
        }

        [DisplayName("Aktualizuje data")]
        [Custom("AllowEdit", "False")]
        public bool SluzbaStahovaniDat
        {
            get { return this.sluzbaStahovaniDat; }
            set
            {
                SetPropertyValue<bool>("SluzbaStahovaniDat", ref this.sluzbaStahovaniDat, value);
            }
        }

        [DisplayName("Ověřuje subjekty")]
        [Custom("AllowEdit", "False")]
        public bool SluzbaOverovaniSubjektu
        {
            get { return this.sluzbaOverovaniSubjektu; }
            set
            {
                SetPropertyValue<bool>("SluzbaOverovaniSubjektu", ref this.sluzbaOverovaniSubjektu, value);
            }
        }

        [DisplayName("Odesílá emaily")]
        [Custom("AllowEdit", "False")]
        public bool SluzbaOdesilaniEmailu
        {
            get { return this.sluzbaOdesilaniEmailu; }
            set
            {
                SetPropertyValue<bool>("SluzbaOdesilaniEmailu", ref this.sluzbaOdesilaniEmailu, value);
            }
        }

        /// <summary>
        /// ImmediatePostData makes the DisableCntrl rule react at once when this box is toggled.
        /// </summary>
        [ImmediatePostData]
        [DisplayName("Odesílat upozornění na insolvenční řízení emailem")]
        public bool OdesilatUpozorneniNaEmail
        {
            get { return this.odesilatUpozorneniNaEmail;  }
            set
            {
                SetPropertyValue<bool>("OdesilatUpozorneniNaEmail", ref this.odesilatUpozorneniNaEmail, value);
            }
        }

        [DisplayName("Odesílat nové události insolvenčního řízení emailem")]
        public bool OdesilatNoveUdalostiNaEmail
        {
            get { return odesilatNoveUdalostiNaEmail; }
            set { SetPropertyValue<bool>("OdesilatNoveUdalostiNaEmail", ref odesilatNoveUdalostiNaEmail, value); }
        }

        [DisplayName("Emaily")]
        [Size(SizeAttribute.Unlimited)]
        public string Emaily
        {
            // Unlimited-size text. Nothing in this class splits or checks the addresses it
            // contains.
            get { return this.emaily;  }
            set { SetPropertyValue("Emaily", ref this.emaily, value); }
        }

        [DisplayName("Označit položky po odeslání emailu jako přečtené")]
        public bool OznacitPolozkyPoOdeslaniEmailuJakoPrectene
        {
            get { return this.oznacitPolozkyPoOdeslaniEmailuJakoPrectene;  }
            set { SetPropertyValue<bool>("OznacitPolozkyPoOdeslaniEmailuJakoPrectene", ref this.oznacitPolozkyPoOdeslaniEmailuJakoPrectene, value); }
        }
    }
}
