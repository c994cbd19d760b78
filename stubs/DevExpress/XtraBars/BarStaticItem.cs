// Stand-in for the DevExpress.XtraBars status-bar text item: a ToolStripStatusLabel (caption, hint, glyph,
// visibility).
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarStaticItem : ToolStripStatusLabel
    {
        BarItemVisibility visibility = BarItemVisibility.Always;

        public string Caption { get { return Text; } set { Text = value; } }
        public string Hint { get { return ToolTipText; } set { ToolTipText = value; } }
        public Image Glyph { get { return Image; } set { Image = value; } }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                Available = value != BarItemVisibility.Never;
            }
        }
    }
}
