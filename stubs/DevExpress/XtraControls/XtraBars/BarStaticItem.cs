// Stand-in for the DevExpress status-bar text item (DevExpress.XtraBars.BarStaticItem): a bar item with a
// caption, hint, glyph and visibility, shown by the status bar like the other bar items.
namespace DevExpress.XtraBars
{
    public class BarStaticItem : BarItem
    {
    }
}
