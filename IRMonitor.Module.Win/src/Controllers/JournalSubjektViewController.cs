/*
 * Copies the selected JournalSubjekt records into tracked Subjekt records inside one separate
 * object space. Each source is first looked up as an existing Subjekt. New records are created
 * only while the license count from MaxRecordsHelper allows. Identifiers of "0" or null are
 * blanked, and the primary address is copied when there is one. One commit stores everything, and
 * the result message depends on whether any source hit the limit.
 */
using System;
using System.ComponentModel;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using IRMonitor.Module.BusinessObjects;
using IRMonitor.Module.Utilities;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace IRMonitor.Module.Win.Controllers
{
	public class JournalSubjektViewController : ViewController
	{
		private IContainer components;
		private SimpleAction saAddSubject;

		public JournalSubjektViewController()
		{
			InitializeComponent();
			RegisterActions(components);
		}

		private void saAddSubject_Execute(object sender, SimpleActionExecuteEventArgs e)
		{
			int added = 0;
			int maxSubjects = MaxRecordsHelper.GetMaxSubjectCount();
			int exceeds = 0;

			using (IObjectSpace os = this.Application.CreateObjectSpace())
			{
				// The running count starts from the subjects already stored and grows with every
				// new candidate. For example, with a maximum of 10, a current count of 9 and three
				// new sources, the first is added and the next two exceed, so added is 1 and
				// exceeds is 2.
				int subjektCount = MaxRecordsHelper.SubjektCount(((ObjectSpace)os).Session);

				foreach (JournalSubjekt js in e.SelectedObjects)
				{
					// For the Rc lookup, spaces, non-breaking spaces and slashes are stripped
					// first, while s.Rc later receives js.Rc unchanged.
					CriteriaOperator op;

					// A match is looked up by Rc when it is set, otherwise by Ic, also among the subjects
					// created here before; a subject already present is neither created nor counted.
					// Without either there is no match.
					if (StringHelper.ValueOrEmptyString(js.Rc) != String.Empty)
						op = CriteriaOperator.Parse("Rc = ?", js.Rc.Replace(" ", "").Replace("\u00A0", "").Replace("/", "").Trim());
					else if (StringHelper.ValueOrEmptyString(js.Ic) != String.Empty)
						op = CriteriaOperator.Parse("Ic = ?", js.Ic);
					else
						op = null;

					Subjekt s = ReferenceEquals(op, null) ? null : os.FindObject<Subjekt>(op, true);
					if (s == null)
					{
						// The count rises even for rejected candidates, so once the limit is
						// passed every later new source also exceeds.
						subjektCount = subjektCount + 1;
						if (subjektCount > maxSubjects)
							exceeds++;
						else
						{
							added++;
							s = os.CreateObject<Subjekt>();

							s.DatumNarozeni = js.DatumNarozeni;
							s.Dic = js.Dic;

							// Any kind other than PravnickaOsoba becomes FyzickaOsoba.
							if (js.DruhOsoby == DruhOsobyEnum.PravnickaOsoba)
								s.DruhOsoby = DruhOsobySubjektEnum.PravnickaOsoba;
							else if (js.DruhOsoby == DruhOsobyEnum.InsolvencniSpravce)
								s.DruhOsoby = DruhOsobySubjektEnum.FyzickaOsoba;
							else
								s.DruhOsoby = DruhOsobySubjektEnum.FyzickaOsoba;

							s.Ic = js.Ic;
							s.Jmeno = js.Jmeno;
							s.NazevPrijmeni = js.NazevOsoby;
							s.Rc = js.Rc;

							// Ic, Dic and Rc values that are null or trim to "0", such as " 0 ",
							// are stored as empty strings.
							if ((s.Ic == null) || (s.Ic.Trim() == "0"))
								s.Ic = String.Empty;

							if ((s.Dic == null) || (s.Dic.Trim() == "0"))
								s.Dic = String.Empty;

							if ((s.Rc == null) || (s.Rc.Trim() == "0"))
								s.Rc = String.Empty;

							s.Titul = js.TitulPred;
							s.TitulZa = js.TitulZa;

							// Without a PrimarniAdresa the subject gets no SubjektAdresa, and Fax
							// and Telefon are left unset.
							if (js.PrimarniAdresa != null)
							{
								s.Fax = js.PrimarniAdresa.Fax;
								s.Telefon = js.PrimarniAdresa.Telefon;

								SubjektAdresa sa = os.CreateObject<SubjektAdresa>();
								s.SubjektAdresa = sa;

								sa.CisloPopisne = js.PrimarniAdresa.CisloPopisne;
								sa.Mesto = js.PrimarniAdresa.Mesto;
								sa.Okres = js.PrimarniAdresa.Okres;
								sa.Psc = js.PrimarniAdresa.Psc;
								sa.Ulice = js.PrimarniAdresa.Ulice;
								sa.Zeme = js.PrimarniAdresa.Zeme;
							}
						}
					}
				}

				// A single commit stores every created Subjekt; existing matches and rejected
				// sources are left untouched.
				os.CommitChanges();

				// The limit warning replaces the added-count message, even when some subjects were
				// added.
				if (exceeds > 0)
					XtraMessageBox.Show(String.Format("Některé nebo všechny vybrané subjekty nebylo možné přidat mezi sledované subjekty, protože vaše licence umožňuje vložit maximálně {0} subjektů. Tento limit byl naplněn.", maxSubjects), "Subjekty přidány", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				else
					XtraMessageBox.Show(String.Format("Vybrané subjekty byly přidány.\r\n\r\nPočet nově přidaných: {0}", added), "Subjekty přidány", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.saAddSubject = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
			// 
			// saAddSubject
			// 
			this.saAddSubject.Caption = "Přidat mezi sledované subjekty";
			this.saAddSubject.Category = "Edit";
			this.saAddSubject.ConfirmationMessage = null;
			this.saAddSubject.Id = "saAddSubject";
			this.saAddSubject.ImageName = "add_subject";
			this.saAddSubject.PaintStyle = DevExpress.ExpressApp.Templates.ActionItemPaintStyle.CaptionAndImage;
			this.saAddSubject.SelectionDependencyType = DevExpress.ExpressApp.Actions.SelectionDependencyType.RequireMultipleObjects;
			this.saAddSubject.Shortcut = null;
			this.saAddSubject.Tag = null;
			this.saAddSubject.TargetObjectsCriteria = "DruhOsoby != 20";
			this.saAddSubject.TargetObjectsCriteriaMode = DevExpress.ExpressApp.Actions.TargetObjectsCriteriaMode.TrueForAll;
			this.saAddSubject.TargetObjectType = typeof(IRMonitor.Module.BusinessObjects.JournalSubjekt);
			this.saAddSubject.TargetViewId = null;
			this.saAddSubject.ToolTip = "Přidat označené subjekty mezi sledované subjekty";
			this.saAddSubject.TypeOfView = null;
			this.saAddSubject.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.saAddSubject_Execute);
			// 
			// JournalSubjektViewController
			// 
			this.TargetObjectType = typeof(IRMonitor.Module.BusinessObjects.JournalSubjekt);
		}
	}
}
