using System.Drawing;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.XtraEditors;

namespace IRMonitor.Module.Win.CustomForms
{
    /// <summary>
    /// Úvodní okno aplikace: zobrazuje se od Setup až do zobrazení hlavního okna a ukazuje, co program
    /// právě dělá. Běží ve vlákně UI, překresluje se při každé změně textu.
    /// </summary>
    public class CustomSplashForm : XtraForm, ISplashScreen
    {
        private readonly LabelControl lblText = new LabelControl();
        private readonly PictureBox pbWait = new PictureBox();

        public CustomSplashForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Color.White;
            ClientSize = new Size(400, 100);
            Text = "IR Monitor";

            LabelControl lblNazev = new LabelControl();
            lblNazev.Text = "IR Monitor";
            lblNazev.Font = new Font(Font.FontFamily, 16, FontStyle.Bold);
            lblNazev.SetBounds(16, 12, 368, 32);
            pbWait.SetBounds(16, 60, 16, 16);
            pbWait.Visible = false;
            lblText.SetBounds(40, 60, 344, 20);
            Controls.AddRange(new Control[] { lblNazev, pbWait, lblText });
        }

        public void Start()
        {
            Show();
            Update();
        }

        public void Stop()
        {
            Close();
        }

        public void SetDisplayText(string displayText)
        {
            lblText.Text = displayText;
            Update();
        }

        /// <summary>
        /// Zobrazí vedle textu obrázek čekání (dlouhá operace na pozadí).
        /// </summary>
        public void ShowWaitImage()
        {
            pbWait.Image = Properties.Resources.LoadAnim;
            pbWait.Visible = true;
            Update();
        }
    }
}
