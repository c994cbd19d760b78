using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace IRMonitor.EAC.Client
{
	/// <summary>
	/// Insolvencni rizeni nalezena ke kontrolovanemu IC; dvojklik otevre rizeni v insolvencnim rejstriku.
	/// </summary>
	class VysledekForm : Form
	{
		public VysledekForm(List<SubjectCheckerSbjResultItem> result)
		{
			Text = "IR Monitor - insolvenční řízení subjektu";
			Size = new Size(880, 220);
			StartPosition = FormStartPosition.CenterScreen;
			ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
			foreach (string column in new[] { "Subjekt", "IČ", "Adresa", "Spisová značka", "Stav řízení", "Osoba původce", "Poslední změna" })
				list.Columns.Add(column, column == "Adresa" || column == "Subjekt" || column == "Spisová značka" ? 150 : 100);
			foreach (SubjectCheckerSbjResultItem subjekt in result)
			{
				foreach (SubjectCheckerResultItem rizeni in subjekt.Items)
				{
					list.Items.Add(new ListViewItem(new[] { subjekt.NazevSpolecnosti, subjekt.Ic, subjekt.Adresa, rizeni.SpisovaZnacka,
						rizeni.StavRizeni, rizeni.OsobaPuvodce, rizeni.DatumPosledniZmeny.ToString("d") }) { Tag = rizeni.Url });
				}
			}
			list.ItemActivate += delegate { Process.Start((string)list.SelectedItems[0].Tag); };
			Controls.Add(list);
		}
	}
}
