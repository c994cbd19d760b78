/*
 * Queues IC numbers and, on a background worker started by the constructor, makes sure each one
 * has a Subjekt record in the database. AddIC validates and enqueues under lockObject. The worker
 * loop sleeps 500 ms while the queue is empty, otherwise hands the head to ProcessIC, which
 * creates the Subjekt (optionally filled from an ARES lookup), shows a tray balloon through
 * Notifier and then removes the IC. Notifier.CreateInstance must have run before a balloon is
 * shown. Dispose requests cancellation, which the loop checks between items.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using System.ComponentModel;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.JournalSync;
using DevExpress.Data.Filtering;
using System.Threading;
using System.Windows.Forms;

namespace IRMonitor.EAC
{
	/// <summary>
	/// Trida pro komunikaci s IR Monitorem, ktera implementuje fungovani jeho API. Nejriv se zavola konstruktor a pak
	/// metoda AddIC.
	/// </summary>
	public class IRMBridge : IDisposable
	{
		/// <summary>
		/// When true, new subjects are filled from ARESWrapper.DownloadByIC before saving.
		/// </summary>
		private bool aresDownload;
		/// <summary>
		/// Only consulted when the ARES lookup finds no record: true then still saves the bare
		/// subject carrying just its IC.
		/// </summary>
		private bool addToIRMIfNotExists;

		private const string KLIENT_NAME = "Subjekt převzatý z ekonomického systému";
		private const string KLIENT_CODE = "EKS";

		private BackgroundWorker bw;
		/// <summary>
		/// Queue shared by AddIC and the worker; every access holds lockObject.
		/// </summary>
		private List<string> icList = new List<string>();
		private object lockObject = new object();

		/// <summary>
		/// Konstruktor
		/// </summary>
		public IRMBridge(bool downloadFromARES, bool addToIRMIfNotExists)
		{
			aresDownload = downloadFromARES;
			this.addToIRMIfNotExists = addToIRMIfNotExists;

			bw = new BackgroundWorker();
			bw.WorkerSupportsCancellation = true;
			bw.RunWorkerCompleted +=new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
			bw.DoWork += new DoWorkEventHandler(bw_DoWork);

			// The worker starts at once, so AddIC may be called right after construction.
			bw.RunWorkerAsync();
		}

		void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			
		}
		
		/// <summary>
		/// Trida fronty na zpracovani IC na pozadi aplikace.
		/// </summary>
		void bw_DoWork(object sender, DoWorkEventArgs e)
		{
			// The head item is only read under the lock, not removed. ProcessIC removes it after
			// it succeeds, or moves it to the end when it fails.
			while (!e.Cancel && !bw.CancellationPending)
			{
				bool containsItem = false;
				string ic;
				lock (lockObject)
				{
					containsItem = icList.Count > 0;
					if (containsItem)
						ic = icList[0];
					else
						ic = String.Empty;
				}
				if (!containsItem)
					Thread.Sleep(500);
				else
				{
					if (ic != String.Empty)
						ProcessIC(ic);
				}
			}
		}

		/// <summary>
		/// Prida ic do fronty na zpracovani. 
		/// </summary>
		public void AddIC(string ic)
		{
			// Only input that parses as Int32 and is exactly 8 characters after trimming is
			// queued, e.g. "00012345" is queued as is, while "1234567" or "CZ123456" are dropped
			// without notice. A value already waiting is not added twice.
			ic = ic.Trim();
			int icNumeric = 0;
			if (Int32.TryParse(ic, out icNumeric))
			{
				if (ic.Length != 8)
					return;
				lock (lockObject)
				{
					if (icList.IndexOf(ic) == -1)
						icList.Add(ic);
				}
			}
		}

		/// <summary>
		/// Zpracovani jednoho IC.
		/// </summary>
		private void ProcessIC(string ic)
		{
			// The untrimmed form is kept so the queue entry can be found and removed; lookups and
			// the saved Ic use the value without leading zeros, e.g. "00012345" becomes "12345".
			string queuedIc = ic;
			if (!String.IsNullOrEmpty(ic))
				ic = ic.TrimStart(new char[] { '0' });

			using (UnitOfWork uow = new UnitOfWork())
			{
				try
				{
					Subjekt subjekt = uow.FindObject<Subjekt>(CriteriaOperator.Parse("Ic=?", ic));
					// An existing subject needs no work; the IC is just removed from the queue
					// below.
					if (subjekt == null)
					{
						Klient klient = uow.FindObject<Klient>(new BinaryOperator("Kod", KLIENT_CODE));
						if (klient == null)
						{
							klient = new Klient(uow);
							klient.Kod = KLIENT_CODE;
							klient.Nazev = KLIENT_NAME;
							klient.Save();
						}
						
						// The shared Klient is committed on its own, so it persists even if the
						// subject is not saved later.
						uow.CommitChanges();

						bool saveSubject = true;
						subjekt = new Subjekt(uow);
						subjekt.DruhOsoby = DruhOsobySubjektEnum.PravnickaOsoba;
						subjekt.Ic = ic;
						subjekt.Klient = klient;

						if (aresDownload)
						{
							IRMonitor.JournalSync.ARESWrapper aresWrapper = new IRMonitor.JournalSync.ARESWrapper(subjekt.Ic, uow);
							Dictionary<string, string> aresData = aresWrapper.DownloadByIC(false);
							// An "IC" key marks a found record; missing keys leave their fields
							// unset, except that a missing "STAT" sets the country to a fixed
							// default.
							if (aresData.ContainsKey("IC"))
							{
								if (aresData.ContainsKey("DIC"))
									subjekt.Dic = aresData["DIC"];
								if (aresData.ContainsKey("NAZEV"))
									subjekt.NazevPrijmeni = aresData["NAZEV"];

								if (subjekt.SubjektAdresa == null)
									subjekt.SubjektAdresa = new SubjektAdresa(subjekt.Session);
								if (aresData.ContainsKey("ULICE"))
									subjekt.SubjektAdresa.Ulice = aresData["ULICE"];
								if (aresData.ContainsKey("OBEC"))
									subjekt.SubjektAdresa.Mesto = aresData["OBEC"];
								if (aresData.ContainsKey("PSC"))
									subjekt.SubjektAdresa.Psc = aresData["PSC"];
								if (aresData.ContainsKey("STAT"))
									subjekt.SubjektAdresa.Zeme = aresData["STAT"];
								else
									subjekt.SubjektAdresa.Zeme = "Česká republika";
								if (aresData.ContainsKey("RC"))
									subjekt.Rc = aresData["RC"];
								if (aresData.ContainsKey("CISLODOMOVNI"))
									subjekt.SubjektAdresa.CisloPopisne = aresData["CISLODOMOVNI"];
							}
							else
							{
								// No record: an "EX" key (failed download) always blocks saving,
								// otherwise the subject is saved only when addToIRMIfNotExists is
								// true. Either way the IC is then removed from the queue and not
								// retried.
								saveSubject = addToIRMIfNotExists && !aresData.ContainsKey("EX");
								if (aresData.ContainsKey("EX"))
									Notifier.ShowBaloon(1000, "IR Monitor", String.Format("Subjekt {0} nebyl uložen protože se nepodařilo stáhnout data z ARES.", ic), ToolTipIcon.Error);
								else if (!saveSubject)
									Notifier.ShowBaloon(1000, "IR Monitor", String.Format("Subjekt {0} nebyl uložen protože neexistuje v ARES.", ic), ToolTipIcon.Warning);
							}
						}

						if (saveSubject)
						{
							subjekt.Save();
							uow.CommitChanges();
							// The balloon names the subject, falling back to its IC when the name
							// is blank.
							Notifier.ShowBaloon(1000, "IR Monitor", String.Format("Subjekt {0} byl vložen do aplikace IR Monitor.", subjekt.NazevPrijmeni != null && subjekt.NazevPrijmeni.Trim() != String.Empty ? subjekt.NazevPrijmeni : subjekt.Ic), ToolTipIcon.Info);
						
						}
					}
					lock (lockObject)
					{
						icList.Remove(queuedIc);
					}
				}
				catch
				{
					// On an exception the IC goes to the end of the queue, so the ICs behind it come
					// first, and it is processed again after a pause.
					lock (lockObject)
					{
						icList.Remove(queuedIc);
						icList.Add(queuedIc);
					}
					Thread.Sleep(500);
					return;
				}
			}
		}


		#region IDisposable Members

		public void Dispose()
		{
			if (bw != null)
			{
				// CancelAsync only sets CancellationPending; a ProcessIC call in progress still
				// runs to its end before the loop stops.
				bw.CancelAsync();
				bw.Dispose();
				bw = null;
			}
		}

		#endregion
	}
}
