/*
 * Stores a subject's address as separate parts and keeps a composed text copy in FullAddress. On
 * each save, OnSaving writes ToString() into FullAddress. ToString joins the non-empty parts with
 * commas, in a fixed order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.ExpressApp.DC;
using DevExpress.Xpo;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DisplayNameAttribute = DevExpress.Xpo.DisplayNameAttribute;

namespace IRMonitor.Module.BusinessObjects
{
	/// <summary>
	/// Adresa subjektu
	/// </summary>
	[System.ComponentModel.DisplayName("Adresa subjektu")]
	[ImageName("BO_Address")]
    [DevExpress.Xpo.DeferredDeletion(false)]
	public class SubjektAdresa : BaseObject
	{
		public SubjektAdresa(Session session) : base(session) {}

		#region BusinessProperties
		/// <summary>
		/// New objects start with empty strings, but values loaded from the database may be null.
		/// ToString therefore tests each part with IsNullOrEmpty.
		/// </summary>
		private string mesto = string.Empty;
		/// <summary>
		/// Adresa - Mesto
		/// </summary>
		[DisplayName("Město")]
		public string Mesto
		{
			get { return mesto; }
			set { SetPropertyValue("Mesto", ref mesto, value); }
		}

		private string ulice = string.Empty;
		/// <summary>
		/// Adresa -Ulice
		/// </summary>
		[DisplayName("Ulice")]
		public string Ulice
		{
			get { return ulice; }
			set { SetPropertyValue("Ulice", ref ulice, value); }
		}

		private string cisloPopisne = string.Empty;
	    /// <summary>
	    /// Cislo popisne
	    /// </summary>
		[DisplayName("Číslo popisné")]
		public string CisloPopisne
		{
			get { return cisloPopisne; }
			set { SetPropertyValue("CisloPopisne", ref cisloPopisne, value); }
		}

		private string okres = string.Empty;
		/// <summary>
		/// Adresa - okres
		/// </summary>
		[DisplayName("Okres")]
		public string Okres
		{
			get { return okres; }
			set { SetPropertyValue("Okres", ref okres, value); }
		}

		private string zeme = string.Empty;
		/// <summary>
		/// Adresa - stat
		/// </summary>
		[DisplayName("Země")]
        public string Zeme
		{
            get { return zeme; }
            set { SetPropertyValue("Zeme", ref zeme, value); }
		}

		/// <summary>
		/// This is a plain reference to the owning subject. It is not declared as an association.
		/// </summary>
		private Subjekt subjekt;
		[DisplayName("Subjekt")]
		public Subjekt Subjekt
		{
            get { return subjekt; }
            set { SetPropertyValue("Subjekt", ref subjekt, value); }
		}

	    private string psc = string.Empty;
	    /// <summary>
	    /// PSC subjektu
	    /// </summary>
		[DisplayName("PSČ")]
        public string Psc
		{
            get { return psc; }
            set { SetPropertyValue("Psc", ref psc, value); }
		}

        protected override void OnSaving()
        {
            // Recomputing FullAddress on every save keeps it in step with the parts. Values
            // assigned to it directly are overwritten.
            FullAddress = ToString();

            base.OnSaving();
        }

        /// <summary>
        /// Obsahuje kompletní adresu typu: 
        /// ulice cislopopisne, mesto, PSC, okres, zeme
        /// </summary>
        public override string ToString()
        {
            List<string> items = new List<string>();
            // With a street, the house number is appended to it. Example: Ulice "U", CisloPopisne
            // "5", Mesto "M", Psc "P", Okres "O", Zeme "Z" gives "U 5, M, P, okres O, Z".
            if (!string.IsNullOrEmpty(Ulice))
            {
                if (string.IsNullOrEmpty(CisloPopisne))
                    items.Add(Ulice);
                else
                    items.Add(Ulice + " " + CisloPopisne);
            }
            else if (!string.IsNullOrEmpty(CisloPopisne))
            {
                // With no street but a number, the number goes after the city, so the city appears
                // twice, as in "M 5, M". With no city either, it becomes "č.p.: 5".
                if (!string.IsNullOrEmpty(Mesto))
                    items.Add(Mesto + " " + CisloPopisne);
                else
                    items.Add("č.p.: " + CisloPopisne);
            }
            if (!string.IsNullOrEmpty(Mesto))
                items.Add(Mesto);
            if (!string.IsNullOrEmpty(Psc))
                items.Add(Psc);
            if (!string.IsNullOrEmpty(Okres))
                items.Add("okres " + Okres);
            if (!string.IsNullOrEmpty(Zeme))
                items.Add(Zeme);
            // If every part is empty, the result is an empty string.
            return string.Join(", ", items.ToArray());
        }

        private string fullAddress;
        /// <summary>
        /// This field is hidden and read-only in the UI, and filled only by OnSaving.
        /// </summary>
        [DisplayName("Celá adresa")]
        [CustomAttribute("AllowEdit", "False")]
        [Size(1024)]
        [VisibleInListView(false)]
        [VisibleInDetailView(false)]
        public string FullAddress
        {
            get { return fullAddress; }
            set { SetPropertyValue<string>("FullAddress", ref fullAddress, value); }
        }
        #endregion
	}
}
