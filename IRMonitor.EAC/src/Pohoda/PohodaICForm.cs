using System;
using System.Drawing;
using System.Windows.Forms;
using IRMonitor.EAC.Properties;

namespace IRMonitor.EAC.Pohoda
{
	/// <summary>
	/// Prekryvne okno vedle pole IC v programu POHODA: symbol a popis vysledku kontroly; klik na nej vyvola OnSymbolClicked.
	/// </summary>
	public class PohodaICForm : Form
	{
		public event EventHandler OnSymbolClicked;

		private readonly PictureBox symbol = new PictureBox();
		private readonly Label popis = new Label();

		public PohodaICForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			TopMost = true;
			StartPosition = FormStartPosition.Manual;
			BackColor = SystemColors.Info;
			Size = new Size(250, 20);

			symbol.SetBounds(2, 2, 16, 16);
			popis.SetBounds(20, 0, 230, 20);
			popis.TextAlign = ContentAlignment.MiddleLeft;
			foreach (Control c in new Control[] { symbol, popis })
			{
				c.Cursor = Cursors.Hand;
				c.Click += delegate
				{
					if (OnSymbolClicked != null)
						OnSymbolClicked(this, EventArgs.Empty);
				};
				Controls.Add(c);
			}
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		/// <summary>
		/// Hidden skryje okno; Visible je zobrazi se soucasnym symbolem; ostatni stavy nastavi symbol. Okno se umisti vpravo vedle rect.
		/// </summary>
		public void SetFormState(ExternalApplicationController.FormState state, Rectangle rect)
		{
			switch (state)
			{
				case ExternalApplicationController.FormState.Hidden:
					Hide();
					return;
				case ExternalApplicationController.FormState.EmptyIC:
					SetSymbol(null, "IČ není vyplněno");
					break;
				case ExternalApplicationController.FormState.Working:
					SetSymbol(Resources.working, "Probíhá kontrola v insolvenčním rejstříku...");
					break;
				case ExternalApplicationController.FormState.FoundInIR:
					SetSymbol(Resources.error, "Subjekt je v insolvenčním rejstříku");
					break;
				case ExternalApplicationController.FormState.NotFoundInIR:
					SetSymbol(Resources.ok, "Subjekt není v insolvenčním rejstříku");
					break;
			}
			Location = new Point(rect.Right + 4, rect.Top);
			if (!Visible)
				Show();
		}

		private void SetSymbol(Image image, string text)
		{
			symbol.Image = image;
			popis.Text = text;
		}
	}
}
