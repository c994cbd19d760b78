/*
 * Looks up one IC in the journal on a BackgroundWorker and collects, for each matching subject,
 * the proceedings whose state is listed in the module settings. StartCheck cancels and waits out
 * any running check, then starts bw_DoWork, which loads the settings and calls ProcessOneSubjekt.
 * The list lands in Result, and CheckFinished is raised when the worker completes. The lookup loop
 * reads the cancelling flag, not the worker's CancellationPending. Result is null while a check
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using IRMonitor.Module.BusinessObjects;
using DevExpress.Xpo;
using System.ComponentModel;
using IRMonitor.SubjectCheck.BusinessObjects;
using DevExpress.Data.Filtering;
using System.Web;

namespace IRMonitor.EAC
{
	//Treti pokus o zrychleni bridge kontroly, tentokrat s BackgroundWorkerem, starym dobrym kodem (ale zmenenym) + kombinacemi v SQL.
	class SubjectCheckerLite
	{
		//event wrapper
		public event EventHandler CheckFinished;
		/// <summary>
		/// Reloaded on every check; it supplies the allowed proceeding states and the score used by
		/// ComputeScore.
		/// </summary>
		private SubjectCheckModuleSettings settings;
		private BackgroundWorker bw;
		private EACSettings eacSettings;

		/// <summary>
		/// Read on the worker thread inside ProcessOneSubjekt to stop collecting proceedings.
		/// </summary>
		private bool cancelling = false;
		/// <summary>
		/// True from StartCheck until RunWorkerCompleted.
		/// </summary>
		private bool checking = false;

		/// <summary>
		/// Konstruktor.
		/// </summary>
		public SubjectCheckerLite()
		{
			bw = new BackgroundWorker();
			bw.WorkerSupportsCancellation = true;
			bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
			bw.DoWork += new DoWorkEventHandler(bw_DoWork);
		}

		private List<SubjectCheckerSbjResultItem> result;
		/// <summary>
		/// Vysledne IC.
		/// </summary>
		public List<SubjectCheckerSbjResultItem> Result
		{
			get
			{
				return result;
			}
		}

		/// <summary>
		/// Asynchronni operace.
		/// </summary>
		void bw_DoWork(object sender, DoWorkEventArgs e)
		{
			result = null;
			
			using (UnitOfWork unitOfWork = new UnitOfWork())
			{
				// First throws when no settings row exists; the check then ends with that error
				// passed to RunWorkerCompleted, and Result stays null.
				settings = new XPCollection<SubjectCheckModuleSettings>(unitOfWork).First();
				eacSettings = new XPCollection<EACSettings>(unitOfWork).FirstOrDefault();
				result = ProcessOneSubjekt(e.Argument.ToString().Trim());
			}
		}

		private List<SubjectCheckerSbjResultItem> ProcessOneSubjekt(string ic)
		{
			// Strips leading zeros, then ordinary and non-breaking spaces, e.g. "00 123 456"
			// becomes "123456".
			if (!String.IsNullOrEmpty(ic))
				ic = ic.TrimStart(new char[] { '0' }).Replace(" ", "").Replace('\u00A0'.ToString(), "").Trim();
				
			List<SubjectCheckerSbjResultItem> tempResult = new List<SubjectCheckerSbjResultItem>();
			using (UnitOfWork uow = new UnitOfWork())
			{
				string criteria = "Ic = ? AND Veritel = ? AND InsolvencniSpravce = ?";
				// Only subjects with this exact Ic and with Veritel and InsolvencniSpravce both
				// false are read.
				using (XPCollection<JournalSubjekt> journalSubjekts = new XPCollection<JournalSubjekt>(uow, CriteriaOperator.Parse(criteria, ic, false, false)))
				{
					foreach (JournalSubjekt journalSubjekt in journalSubjekts)
					{
						if (journalSubjekt != null)
						{
							SubjectCheckerSbjResultItem sbjResultItem = new SubjectCheckerSbjResultItem();
							sbjResultItem.Adresa = journalSubjekt.PrimarniAdresa.ToString();
							sbjResultItem.Ic = journalSubjekt.Ic;
							sbjResultItem.NazevSpolecnosti = journalSubjekt.NazevOsoby;
							bool founded = false;
							foreach (JournalRizeni jr in journalSubjekt.RizeniSubjektu)
							{
								// Cancelling ends the loop for this subject; each later subject
								// also stops before its first proceeding and is left out, so the
								// list holds only what was gathered before.
								if (cancelling)
									break;

								// The settings were loaded in another UnitOfWork, so states are
								// matched by Oid rather than by object identity.
								if (settings.StavyRizeni.Where(a => a.Oid == jr.StavRizeni.Oid).Any())
								{
									SubjectCheckerResultItem rizeniResultItem = new SubjectCheckerResultItem();

									rizeniResultItem.DatumPosledniZmeny = jr.CasPosledniZmeny;
									rizeniResultItem.Oid = jr.Oid;
									rizeniResultItem.OsobaPuvodce = jr.OsobaPuvodce.Nazev;
									rizeniResultItem.SpisovaZnacka = jr.SpisovaZnacka;
									rizeniResultItem.StavRizeni = jr.StavRizeni.Nazev;
									// The file reference, prefixed with "IRM|", is turned into
									// bytes with the system default code page and then URL-token
									// encoded.
									rizeniResultItem.Url = String.Format("http://redir.example?a={0}", HttpServerUtility.UrlTokenEncode(Encoding.Default.GetBytes("IRM|" + jr.SpisovaZnacka)));

									sbjResultItem.Items.Add(rizeniResultItem);
									founded = true;
								}
							}
							// Subjects without any proceeding in an allowed state are left out, so
							// an empty list means no match.
							if (founded)
								tempResult.Add(sbjResultItem);
						}
					}
				}
			}
			return tempResult;
		}

		/// <summary>
		/// Returns KontrolaIcRcScore when both ICs are equal after trimming whitespace and leading
		/// zeros, e.g. "0012345" and "12345", and 0 otherwise, including when either is null;
		/// settings must already be loaded by bw_DoWork.
		/// </summary>
		private int ComputeScore(JournalSubjekt journalSubjekt, string ic)
		{
			int result = 0;
			if (journalSubjekt.Ic != null && ic != null && journalSubjekt.Ic.Trim().TrimStart(new char[] { '0' }) == ic.Trim().TrimStart(new char[] { '0' }))
				result += settings.KontrolaIcRcScore;
			return result;
		}

		/// <summary>
		/// Event vyvolany po dokonceni asynchronni instance.
		/// </summary>
		void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// When the check was started from the UI thread, this runs there, so CheckFinished
			// handlers may touch controls.
			checking = false;
			if (CheckFinished != null)
				CheckFinished(this, EventArgs.Empty);
		}

		/// <summary>
		/// Metoda zahajuje asynchronni cinnost kontroly.
		/// </summary>
		public void StartCheck(string ic)
		{
			// A running check is cancelled and then waited for; DoEvents keeps pumping messages so
			// that its RunWorkerCompleted, and with it CheckFinished, can run before the next
			// start.
			if (checking)
			{
				cancelling = true;
				bw.CancelAsync();
			}
			while (bw.IsBusy)
			{
				System.Threading.Thread.Sleep(50);
				Application.DoEvents();
			}
			result = null;
			checking = true;
			cancelling = false;
			bw.RunWorkerAsync(ic);
		}
		
		/// <summary>
		/// Vypne asynchronni vykonani kontroly.
		/// </summary>
		public void CancelSync()
		{
			// Only sets the flags: the worker stops at its next proceeding and then completes
			// normally, raising CheckFinished; Cancelling stays true until the next StartCheck.
			cancelling = true;
			bw.CancelAsync();
		}

		/// <summary>
		/// Urcuje, zda se ceka na dokonceni kontroly.
		/// </summary>
		public bool Cancelling
		{
			get
			{
				return cancelling;
			}
		}

		public bool Checking
		{
			get
			{
				return checking;
			}
		}

		/// <summary>
		/// Uvolneni z pameti.
		/// </summary>
		public void Dispose()
		{
			bw.Dispose();
		}

		
	}

	public class SubjectCheckerResultItem
	{
		private Guid oid;
		public Guid Oid
		{
			get { return oid; }
			set { oid = value; }
		}

		private string stavRizeni;
		public string StavRizeni
		{
			get { return stavRizeni; }
			set { stavRizeni = value; }
		}

		private DateTime datumPosledniZmeny;
		public DateTime DatumPosledniZmeny
		{
			get { return datumPosledniZmeny; }
			set { datumPosledniZmeny = value; }
		}

		private string spisovaZnacka;
		public string SpisovaZnacka
		{
			get { return spisovaZnacka; }
			set { spisovaZnacka = value; }
		}

		private string osobaPuvodce;
		public string OsobaPuvodce
		{
			get { return osobaPuvodce; }
			set { osobaPuvodce = value; }
		}

		private string url;
		public string Url
		{
			get { return url; }
			set { url = value; }
		}
	}

	public class SubjectCheckerSbjResultItem
	{
		private List<SubjectCheckerResultItem> items = new List<SubjectCheckerResultItem>();
		public List<SubjectCheckerResultItem> Items
		{
			get { return items; }
		}

		private Guid oid;
		public Guid Oid
		{
			get { return oid; }
			set { oid = value; }
		}
		
		private string nazevSpolecnosti;
		public string NazevSpolecnosti
		{
			get { return nazevSpolecnosti; }
			set { nazevSpolecnosti = value; }
		}
		
		private string ic;
		public string Ic
		{
			get { return ic; }
			set { ic = value; }
		}
		
		private string adresa;
		public string Adresa
		{
			get { return adresa; }
			set { adresa = value; }
		}
	}
}
